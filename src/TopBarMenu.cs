/*
 * Keeps a top bar's menu title, money, coins and current car health in sync by registering
 * callbacks on MenuManager and GameData.
 */
using UnityEngine;
using WelbeVel;
using UnityEngine.UI;
using WelbeVel.Menus;

public class TopBarMenu : MonoBehaviour
{
    public Text money,coins;
    public SliderAnimUI health;
    public Text currentMenu;

    // Use this for initialization
    void Start()
    {
        // Plain assignment replaces any handler set earlier on these members.
        MenuManager.instance.menuChanged = MenuNameChanged;
        GameData.instance.gameDataChanged = GameDataChanged;
        // Fills the fields once, since no change has fired yet.
        GameDataChanged();
    }
    private void MenuNameChanged(MenuManager.Menu menu)
    {
        if (menu != null) this.currentMenu.text = menu.name;
        else
        {
            // A null menu clears the title and hides the whole bar.
            this.currentMenu.text = string.Empty;
            this.gameObject.SetActive(false);
        }
    }
    private void GameDataChanged()
    {
        if (this.money != null)
        {
            this.money.text = UtilityFunctions.ConvertToMoney(GameData.instance.totalmoney);
        }
        // Health is set only when the current car has a ShopItem and a slider is assigned.
        ShopItem currentCar = GameData.instance.cars[GameData.instance.currentCarNumber].GetComponent<ShopItem>();
        if (currentCar != null && health != null)
        {
            health.SetValue(currentCar.health);
        }
        if (this.coins != null)
        {
            this.coins.text = GameData.instance.totalCoins.ToString();
        }
    }
}
