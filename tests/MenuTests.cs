using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void ModeButtonSetsModeAndFadesToMapChoice()
	{
		GameObject panel = new GameObject("Mode");
		panel.AddComponent<ModeControl>();
		Button<dfSprite>(panel, "Bt_normal").DoClick();

		Assert.Equal(2, RamboState.mode);
		Engine.Run(2f);
		Assert.Equal("ChooseMap", Application.loadedLevelName);
	}
}
