// Stand-in for the df GUI library's types that src's interfaces only name (IDFMultiRender,
// IDFTouchInputSource); nothing here renders or reads touches.
public class dfList<T>
{
}

public class dfRenderData
{
}

public class dfTouchInfo
{
}
