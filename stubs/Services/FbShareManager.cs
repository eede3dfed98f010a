// Stand-in for the Facebook share manager: no share dialog.
public class FbShareManager
{
    public static readonly FbShareManager Inst = new FbShareManager();

    public void OnShare()
    {
    }
}
