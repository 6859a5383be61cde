// Stand-in for the df GUI library's dfLabel: a control showing a text.
public class dfLabel : dfControl
{
	public string Text { get; set; } = "";
}
