using UnityEngine;

public class OpenCloseMenu : MonoBehaviour
{
  // Start is called before the first frame update
  void Start()
  {

  }
  /// <summary>
  /// Target must be assigned on each button; null throws an exception.
  /// </summary>
  public void ShowMenu(GameObject Target)
  {
    Target.SetActive(true);
  }
  public void HideMenu(GameObject Target)
  {
    Target.SetActive(false);
  }
}
