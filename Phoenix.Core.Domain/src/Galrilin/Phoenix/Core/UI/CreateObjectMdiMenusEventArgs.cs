using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.UI
{
    public class CreateObjectMdiMenusEventArgs : EventArgs
    {
        private List<IMenu> menus;
        private object obj;
        
        public CreateObjectMdiMenusEventArgs(object obj)
        {
            menus = new List<IMenu>();
            this.obj = obj;
        }

        /// <summary>
        /// When a menu equal to one already held is added, it is merged with the earlier one and
        /// the merged menu takes that one's place.
        /// </summary>
        public void AddMenu(IMenu menu)
        {
            int index = menus.IndexOf(menu);
            if (index >= 0)
            {
                menus[index] = ServiceManager.PresentationService.MergeMenus(menus[index],menu);
                return;
            }
            menus.Add(menu);
        }

        /// <summary>
        /// Returns a copy; adding to the array does not change the list.
        /// </summary>
        public IMenu[] Menus
        { 
            get
            {
                return menus.ToArray();
            }
        }

        public object Obj
        {
            get
            {
                return obj;
            }
        }
    }
}
