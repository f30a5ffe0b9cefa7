using UnityEngine;
[System.Serializable]
public class FartBarWidthManager : MonoBehaviour
{
    public FartBarWidthManager()
    {
    }
    public virtual void resetBarWidth(float newValue)
    {
        // X scale is 0.16 per unit of newValue, so 5 gives 0.8, while z keeps its current value.
        float newWidth = newValue * 0.16f;
        Vector3 widthScale = transform.localScale;
        widthScale.x = newWidth;
        transform.localScale = widthScale;
        float newHeight = newValue * 0.12f;
        // Reads localScale again after the width write, so the new x is kept when y is set.
        Vector3 heightScale = transform.localScale;
        heightScale.y = newHeight;
        transform.localScale = heightScale;
    }
}
