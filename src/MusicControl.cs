using UnityEngine;

/// <summary>
/// Every play method uses the AudioSource on this object, so one must be present.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class MusicControl : MonoBehaviour {
	//1 nhac nen
	public AudioClip meobiban;
	//am thanh u man
	public AudioClip dandichtrungrao;
	public AudioClip dandichtrungrao2;
	//phat ra am thanh u o
	public AudioClip oto_no;
	//am thanh lie bom
	public AudioClip nembom;
	//am thanh nhay
	public AudioClip nhay;
	//am thanh ban vong tron
	public AudioClip vongtronden;
	//am thanh chim bay
	public AudioClip chimbay;
	//am thanh an vat pham
	public AudioClip anvatpham;
	//am thanh con tin gay chet
	public AudioClip continchet;
	//am thanh giai thoat con tin
	public AudioClip giaithoatcontin;
	//am thanh khi ban no boss
	public AudioClip bossban;
	//am thanh khi ban dich
	public AudioClip dichban;
	//am thanh nhip tim
	public AudioClip nhiptim;
	//am thanh mo truong
	public AudioClip moman;
	private float time;
	private bool check;
	void Start()
	{
		time = 0.0f;
		check = false;
	}
	void Update()
	{
		time += Time.deltaTime;
		// Plays the moman clip only once, a little over one second after the scene starts.
		if(check == false && time >1.0f)
		{
			audio.PlayOneShot(moman);
			check = true;
		}
	}
	//1 nhac nen
	public void playmeobiban()
	{
		audio.PlayOneShot(meobiban);
	}
	//bat am thanh di man
	
	public void playdandichtrungraochan()
	{
		// Both clips are started in the same frame, so they play on top of each other.
		audio.PlayOneShot(dandichtrungrao);
		audio.PlayOneShot(dandichtrungrao2);
	}
	//bat am thanh xe oto no
	public void play_otono()
	{
		audio.PlayOneShot(oto_no);
	}
	//am thanh no bom
	public void play_nembom()
	{
		audio.PlayOneShot(nembom);
	}
	//am thanh nhay
	public void play_nhay()
	{
		audio.PlayOneShot(nhay);
	}
	//am thanh ban vong tron
	public void play_vongtron()
	{
		audio.PlayOneShot(vongtronden);
	}
	//am thanh chim bay
	public void play_chimbay()
	{
		audio.PlayOneShot(chimbay);
	}
	//am thanh an vat pham
	public void play_anvatpham()
	{
		audio.PlayOneShot(anvatpham);
	}
	//am thanh gay chet con tin
	public void play_cintinchet()
	{
		audio.PlayOneShot(continchet);
	}
	//am thanh giai thoat con tin
	public void play_giaithoatcontin()
	{
		audio.PlayOneShot(giaithoatcontin);
	}
	//am thanh ban dich
	public void play_dichban()
	{
		audio.PlayOneShot(dichban);
	}
	//am thanh ban boss
	public void play_bossban()
	{
		audio.PlayOneShot(bossban);
	}
	//am thanh nhip tim
	public void play_nhiptim()
	{
		audio.PlayOneShot(nhiptim);
	}
}
