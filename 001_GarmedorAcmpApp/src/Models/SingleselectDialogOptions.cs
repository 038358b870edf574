/*
 * Single-choice dialog options: string items, the selected item and an inversion flag.
 */
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Models
{
    public class SingleselectDialogOptions : DialogOptions
    {
        public IEnumerable<string> Items { get; set; }
        public string SelectedItem { get; set; }
        public bool IsInverted { get; set; }
    }
}
