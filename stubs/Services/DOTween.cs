// DOTween replacement. SKELETON.
namespace DG.Tweening
{
    public static class DOTween { }
}
