// Stand-in for SpriteManager 2 (PackedSprite, SpriteManager): not the real library. Nothing is
// drawn; a PackedSprite only keeps which animation it plays.
using UnityEngine;

public class SpriteManager : MonoBehaviour { }

public class UVAnimation
{
    public int index;
}

public class PackedSprite : MonoBehaviour
{
    public int defaultAnim;
    UVAnimation m_Current = new UVAnimation();

    public int CurAnimIndex { get { return m_Current.index; } }
    public UVAnimation GetCurAnim() { return m_Current; }
    public void PlayAnim(int index) { m_Current = new UVAnimation { index = index }; }
    public void PlayAnimInReverse(int index) { PlayAnim(index); }
    public void DoAnim(int index) { if (m_Current.index != index) PlayAnim(index); }
}
