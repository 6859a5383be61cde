using UnityEngine;

/// <summary>
/// Shared game state kept in statics, so it lives across scene loads while the app runs.
/// </summary>
public class RamboState : MonoBehaviour {

	// trang thai nhan vat (state), vu khi (state_vukhi) va tran dau (Game_state)
	public const int RAMBO_SUNG = 0;
	public const int RAMBO_LUUDAN = 1;
	public const int RAMBO_RUN = 2;
	public const int RAMBO_NUP = 3;
	public const int RAMBO_DIE = 4;
	public const int GAME_PLAY = 5;
	public const int GAME_OVER = 6;

	public static int Game_state = GAME_PLAY;
	public static int state;
	public static int state_vukhi;
	public static int state_sung;
	public static int state_clothes;
	public static int state_unlock;
	public static int state_continue;
	public static int mode = 1;
	public static int level = 1;

	// tien
	public static int dola;
	public static int dola_saveme;
	public static int saveme_free;

	// mau nhan vat va rao chan
	public static float hp_rambo;
	public static float HP_RAMBO = 3;
	public static float hp_raochan;
	public static float HP_RAOCHAN;

	// dan
	public static int bullet;
	public static int max_bullet;
	public static int total_bullet_sungluc;
	public static int total_bullet_sungshotgun;
	public static int total_bullet_sungtia;
	public static int total_bullet_sungngam;
	public static int total_bullet_sung_tenlua;

	// vat pham
	public static int number_grenede;
	public static int number_shield;
	public static int number_vip;

	public static int number_enemy;
	public static int number_start;
	public static int combo;
	public static float score;
	public static float[] scores = new float[50];

	// sao cua tung man, moi che do mot mang
	public static int[] state_level1 = new int[50];
	public static int[] state_level2 = new int[50];
	public static int[] state_level3 = new int[50];

	// cua hang
	public static int[] check_unlock_gun = new int[7];
	public static int[] check_unlock_clothes = new int[9];
	public static int[] gun_buy = new int[10];
	public static bool check_unlock_shop;
	public static bool check_iab;
	public static bool check_sale;
	public static bool check_off_sale;
	public static int check_ads;

	// huong dan va truyen
	public static int check_story;
	public static int check_huongdan;
	public static int huongdanshop;
	public static int huongdan_fashion;

	public static bool check_vip;
	public static bool check_hostage1;
	public static bool check_hostage2;
	public static bool check_next;
	public static bool check_hiencanhbao;

	public static int qualitys;
	public static float musicVol = 1;
	public static float sfxVol = 1;
}
