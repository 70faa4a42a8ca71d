/*
 * Forwards touch presses on an on-screen bezel button to the button mapping manager: pressing sets
 * the emulator button for the player, and releasing clears it. Start swaps player 0 and 1 when
 * this device is player 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BezelButton : MonoBehaviour,
                           IPointerDownHandler,
                           IPointerUpHandler
{
  [SerializeField]
  int mEmulatorButtonID;
  [SerializeField]
  int mPlayerID;

  public void Start()
  {
    if(Matchmaking.GetPlayerNumber() == 2)
    {
       // XOR with 1 turns 0 into 1 and 1 into 0.
       mPlayerID ^= 1;
    }
  }

  public void OnClick()
  {
  }

  public void OnPointerDown(PointerEventData eventData)
  {
    bool isTrue = PerformAction();

    if(isTrue)
    {
      Debug.LogWarning(gameObject.name + " Was Clicked.");
      Debug.LogWarning("PlayerID :" + mPlayerID + " Setting Bezel Button " + mEmulatorButtonID);

      ButtonMappingManager.SetBezelButtons(mPlayerID, mEmulatorButtonID);
    }
  }

  public void OnPointerUp(PointerEventData pointerEventData)
  {
    bool isTrue = PerformAction();

    if(isTrue)
    {
      Debug.LogWarning(name + "No longer being clicked");
      ButtonMappingManager.ClearPlayerBezelButton(mPlayerID, mEmulatorButtonID);
    }
  }

  bool PerformAction()
  {
    return true;
  }
}
