// Stand-in for the df GUI library's dfPanel: a control holding other controls.
public class dfPanel : dfControl
{
}
