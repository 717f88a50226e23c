/*
 * Bundles check-box settings: visibility, title, and a callback receiving a DialogResult and a
 * bool.
 */
using System;
using System.Windows.Forms;

namespace Brivitro.CustomMessageBox
{
    public class CheckBoxParameters
    {
        public bool Show {  get; set; }
        public string Title { get; set; }
        public Action<DialogResult, bool> OnResult { get; set; }        
    }
}
