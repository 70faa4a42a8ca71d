using UnityEngine;

public static class GameObjectExtensions 
{
  /// <summary>
  /// Returns true if game object has an animator and is currently animating.
  /// NOTE: If object has more than one layer,only the first layer is evaluated.
  /// </summary>
  public static bool IsAnimating(this GameObject gameObject) 
  {
    Animator animator = gameObject.GetComponent<Animator>();
    if(animator != null) 
	{
      // Only layer 0 is checked. normalizedTime below 1 means the first loop has not finished. A
      // looping state passes 1 and then reads as not animating.
      if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f) 
		{
        return true;
      }
    }
    return false;
  }
}
