/*
 * Destroys its panel object once layer 0 of its Animator finishes the ListViewPanelHide state;
 * SetAutoDestroy(false) stops this, and objects without an Animator are never removed.
 */
using UnityEngine;

public class ListView : MonoBehaviour {

    bool autoDestroy = true;

	// Update is called once per frame
	void Update () {
        if (!autoDestroy) return;
        Animator animator = gameObject.GetComponent<Animator>();
	    if (animator != null)
        { 	
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.IsName("ListViewPanelHide") && stateInfo.normalizedTime >= 1.0f)
                Destroy(gameObject);
        }
    }
    public void SetAutoDestroy(bool enable)
    {
        autoDestroy = enable;
    }
}
