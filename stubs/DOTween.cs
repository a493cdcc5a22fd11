// Stand-in for DOTween (DG.Tweening), a tweening package: the game's files only name its namespace.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
