/*
 * Opens one menu by its index in menus, optionally deactivating all the others, and reports the
 * opened entry through menuChanged when asked to; CloseAllMenus deactivates every menu and reports
 * null.
 */
using UnityEngine;

namespace WelbeVel.Menus
{
    public class MenuManager : Singleton<MenuManager>
    {
        [System.Serializable]
        public class Menu
        {
            public string name;
            public GameObject menu;
        }

        public Menu[] menus;
        public System.Action<Menu> menuChanged;

        public Menu OpenMenu(int index, bool closeOthers, bool notify)
        {
            if (closeOthers)
            {
                for (int i = 0; i < menus.Length; i++)
                {
                    if (i != index) menus[i].menu.SetActive(false);
                }
            }
            // An index out of range throws here, after every other menu has already been closed.
            menus[index].menu.SetActive(true);
            if (notify && menuChanged != null) menuChanged(menus[index]);
            return menus[index];
        }

        public void CloseAllMenus()
        {
            foreach (Menu m in menus) m.menu.SetActive(false);
            if (menuChanged != null) menuChanged(null);
        }
    }
}
