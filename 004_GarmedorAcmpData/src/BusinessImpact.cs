/*
 * Business impact value that declares its own Guid Id instead of inheriting one, plus English and
 * German captions.
 */
using Garmedor.Acmp.Data.Interfaces;
using System;

namespace Garmedor.Acmp.Data
{
    public class BusinessImpact : ILocalizedObject
    {
        public Guid Id { get; set; }
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }
    }
}
