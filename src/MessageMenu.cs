/*
 * Exposes its Text's contents as message; reading or writing it needs messageText assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Menus
{
    public class MessageMenu : MonoBehaviour
    {
        public Text messageText;

        public string message
        {
            get { return messageText.text; }
            set { messageText.text = value; }
        }
    }
}
