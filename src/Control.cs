using UnityEngine;

/// <summary>
/// Gameplay sounds and effects on "Cube": each play method plays its clip once on this object's
/// AudioSource; creat_text shows a rising "+number" popup and creat_effvip the thunder effect.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class Control : MonoBehaviour {
	//am thanh bam nut
	public AudioClip click;
	//am thanh thua
	public AudioClip nhacthua;
	//am thanh nhan vat chet
	public AudioClip nhanvatchet;
	//am thanh thay dan
	public AudioClip thaydan;
	//am thanh tieng sung
	public AudioClip tiengsung;
	//am thanh headshot
	public AudioClip headshot;
	//am thanh dich chet
	public AudioClip chuotchet;
	//chu bay len (prefab co script Text)
	public GameObject chu;
	//hieu ung set danh (vip)
	public GameObject hieuungvip;

	public void play_click()
	{
		audio.PlayOneShot(click);
	}
	public void play_nhacthua()
	{
		audio.PlayOneShot(nhacthua);
	}
	public void play_nhanvatchet()
	{
		audio.PlayOneShot(nhanvatchet);
	}
	public void play_reload()
	{
		audio.PlayOneShot(thaydan);
	}
	public void playtiengsung()
	{
		audio.PlayOneShot(tiengsung);
	}
	public void play_headshot()
	{
		audio.PlayOneShot(headshot);
	}
	public void playchuotchet()
	{
		audio.PlayOneShot(chuotchet);
	}
	public void creat_text(Vector3 position, string number)
	{
		GameObject text = (GameObject)Instantiate(chu, position, chu.transform.rotation);
		text.GetComponent<Text>().setText(number);
	}
	public void creat_effvip(Vector3 position)
	{
		Instantiate(hieuungvip, position, hieuungvip.transform.rotation);
	}
}
