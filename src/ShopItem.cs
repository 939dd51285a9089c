/*
 * A car's health; tests expect the top bar slider to show it.
 */
using UnityEngine;

namespace WelbeVel
{
    public class ShopItem : MonoBehaviour
    {
        public float health;
    }
}
