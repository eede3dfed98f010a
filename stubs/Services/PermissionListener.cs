// Stand-in for the device permission listener: no device permissions to ask for.
public class PermissionListener
{
    public static readonly PermissionListener Instance = new PermissionListener();

    public void Initialize()
    {
    }

    public void SetAudioPermissionGranted(bool granted)
    {
    }
}
