// Stand-in for the df GUI library's dfSprite: a control showing a sprite of the atlas by name.
public class dfSprite : dfControl
{
	public string SpriteName { get; set; } = "";
}
