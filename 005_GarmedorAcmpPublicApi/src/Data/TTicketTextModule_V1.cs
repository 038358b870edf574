/*
 * Converts a text module between the public API shape and the domain TicketTextModule. Its
 * identifier, parent identifier, name, text and both path strings are copied unchanged in each
 * direction.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketTextModule_V1
    {
        public static implicit operator TicketTextModule(TTicketTextModule_V1 right)
        {
            TicketTextModule result = new TicketTextModule()
            {
                Id = right.Id,
                ParentId = right.ParentId,
                Name = right.Name,
                Text = right.Text
            };
            
            // Path and FullPath are assigned as separate statements after construction. The
            // reverse conversion sets them in its initializer instead.
            result.Path = right.Path;
            result.FullPath = right.FullPath;

            return result;
        }

        /// <summary>
        /// Builds the API shape straight from the domain values, with all six fields set in one
        /// initializer.
        /// </summary>
        public static implicit operator TTicketTextModule_V1(TicketTextModule right)
        {
            return new TTicketTextModule_V1()
            {
                Id = right.Id,
                ParentId = right.ParentId,
                Name = right.Name,
                Text = right.Text,
                Path = right.Path,
                FullPath = right.FullPath
            };
        }
        
        public AcmpGuid Id { get; set; }
        
        public AcmpGuid ParentId { get; set; }
        
        public string Name { get; set; }
        
        public string Text { get; set; }
        
        public string Path { get; set; }
        
        public string FullPath { get; set; }
    }
}
