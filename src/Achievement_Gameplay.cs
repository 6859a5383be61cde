using UnityEngine;

/// <summary>
/// In-game achievement notice on "Achievement". thongbao moves the notice panel on screen, where
/// Tatthongbao moves it off again after 3 seconds.
/// </summary>
public class Achievement_Gameplay : MonoBehaviour {

	//bang thong bao (dfPanel co Tatthongbao)
	public GameObject bangthongbao;
	//so tien thuong (dfLabel)
	public GameObject tienthuong;
	//noi dung (dfLabel)
	public GameObject noidung;

	/// <summary>
	/// group is not shown: the notice looks the same for every group.
	/// </summary>
	public void thongbao(string dola, string text, int group)
	{
		tienthuong.GetComponent<dfLabel>().Text = dola;
		noidung.GetComponent<dfLabel>().Text = text;
		bangthongbao.GetComponent<dfPanel>().RelativePosition = new Vector3(200, 0, 0);
	}
}
