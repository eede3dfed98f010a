// Stand-in for the device permission listener: records the permissions the game grants itself.
public class PermissionListener
{
    public static readonly PermissionListener Instance = new PermissionListener();

    public bool Initialized { get; private set; }
    public bool AudioPermissionGranted { get; private set; }

    public void Initialize()
    {
        Initialized = true;
    }

    public void SetAudioPermissionGranted(bool granted)
    {
        AudioPermissionGranted = granted;
    }
}
