using System;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// The input node of one custom field, with the id of the field it edits.
    /// </summary>
    public class CustomFieldNode
    {
        public Guid Id { get; set; }

        public NodeViewModel Node { get; set; }
    }
}
