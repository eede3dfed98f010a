namespace LightUI
{
    public class UIDataBinder { }
    public class CommonDataCollection { }
}
