/*
 * Declares contracts for keyed, change-notifying contact view items and for controls that carry a
 * skin.
 */
using System;


using System.ComponentModel;

using PriviZo.Plugin;

namespace PriviZo.Plugin
{
    public interface IContactViewItemBase
    {
        event PropertyChangedEventHandler PropertyChanged;
        string Key {get; set;}
    }

    public interface ISkinSupportable
    {
        NdSkinBase Skin { get; set; }

        bool IsDisposed { get; }

        /// <summary>
        /// A string name, separate from the ControlType enum.
        /// </summary>
        String ControlType { get; }
    }
}
