// Stand-in for the Facebook share manager: no share dialog; counts the shares asked for.
public class FbShareManager
{
    public static readonly FbShareManager Inst = new FbShareManager();

    public int Shares;

    public void OnShare()
    {
        Shares++;
    }
}
