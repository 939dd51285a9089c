/*
 * Holds the player's money and coins behind properties whose setters raise gameDataChanged, so
 * subscribers hear of every change, including AddMoney, which goes through the totalmoney setter.
 */
using UnityEngine;

namespace WelbeVel
{
    public class GameData : Singleton<GameData>
    {
        public GameObject[] cars;
        public int currentCarNumber;
        /// <summary>
        /// Called on every change of money or coins.
        /// </summary>
        public System.Action gameDataChanged;

        private int money, coins;

        public int totalmoney
        {
            get { return money; }
            // Raises the event even when the value is unchanged.
            set { money = value; Changed(); }
        }
        public int totalCoins
        {
            get { return coins; }
            set { coins = value; Changed(); }
        }

        public void AddMoney(int amount)
        {
            totalmoney += amount;
        }

        private void Changed()
        {
            if (gameDataChanged != null) gameDataChanged();
        }
    }
}
