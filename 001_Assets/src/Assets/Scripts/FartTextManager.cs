/*
 * Shrinks the object it is attached to down to zero scale, starting after a quarter second and
 * taking half a second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FartTextManager : MonoBehaviour
{
    public FartTextManager()
    {
    }
    public virtual void ScaleDown()
    {
        Boo.Lang.Hash scaleArgs = new Boo.Lang.Hash();
        scaleArgs.Add("x", 0);
        scaleArgs.Add("y", 0);
        scaleArgs.Add("delay", 0.25f);
        scaleArgs.Add("time", 0.5f);
        iTween.ScaleTo(gameObject, scaleArgs);
    }
}
