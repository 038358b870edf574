/*
 * Dialog options listing selectable items as Guid keys with display strings.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Models
{
    public class MultiselectDialogOptions : DialogOptions
    {
        public IEnumerable<(Guid Key, string Value)> Items { get; set; }
    }
}
