/*
 * Flashes four UI edge lines, each at its own strength from a DetectStrength. A line's strength
 * becomes the alpha of its show colour, the line tweens in, and a DOTween delayed call hides it
 * showTime plus 0.5 s later. DetectStrength holds the four values, all starting from one initial
 * value.
 */
using UnityEngine;
using DG.Tweening;


public class DetectLineEffect : MonoBehaviour {


    public DetectLine upLine;
    public DetectLine downLine;
    public DetectLine leftLine;
    public DetectLine rightLine;

	public void StartEffect (DetectStrength strength) {
        upLine.SetStrength(strength.up);
        downLine.SetStrength(strength.down);
        leftLine.SetStrength(strength.left);
        rightLine.SetStrength(strength.right);

	}

}


public class DetectStrength {
    public float up;
    public float down;
    public float left;
    public float right;
    public DetectStrength(float initvalue = 0) {
        up = initvalue; down = initvalue; left = initvalue; right = initvalue;
    }
}

[System.Serializable]
public class DetectLine {
    public UITween anim;
    public Color nowColor;

    public void SetStrength(float strength) {
        // Strength is written straight into the alpha, so 0 gives a fully transparent line.
        anim.showTargetColor.a = strength;
        anim.Show();
        // Each call schedules its own hide, so calls that overlap each hide the line when their
        // own delay ends.
        DOVirtual.DelayedCall(anim.showTime + 0.5f, () =>
        {
            anim.Hide();
        });
    }
}
