/*
 * Carries one message box's title, body, button texts, confirm and cancel actions, and a DontClose
 * flag.
 */
using System;

namespace Assets.CustomAssets.Scripts.Model.Tip
{
    public class MessageBoxInfo
    {
        /// <summary>
        /// Optional arguments default to empty button texts, null actions and a closable box; the
        /// empty constructor leaves all properties at their defaults for initializer syntax.
        /// </summary>
        public MessageBoxInfo(string title,string contents,Action confirnAction=null,string confirmText="",string cancelText="",Action cancelAction=null,bool dontClose=false)
        {
            Title = title;
            Contents = contents;
            ConfirnAction = confirnAction;
            ConfirmText = confirmText;
            CancelText = cancelText;
            CancelAction = cancelAction;
            DontClose = dontClose;
        }

        public MessageBoxInfo()
        {
        }

        public string Title { get; set; }
        public string Contents { get; set; }
        public Action ConfirnAction { get; set; }
        public string ConfirmText { get; set; }
        public string CancelText { get; set; }
        public Action CancelAction { get; set; }
        public bool DontClose { get; set; }
    }
}
