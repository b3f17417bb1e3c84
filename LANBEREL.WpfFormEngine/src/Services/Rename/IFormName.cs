/*
 * Name parts for a form element: name, parent, position and a generated name; Fill takes one
 * composed string.
 */
using LANBEREL.Utility;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    public interface IFormName 
    {
        void Fill(string composeName);
        string GenerateName { get; set; }
        string Name { get; set; }
        string Parent { get; set; }
        string Position { get; set; }
    }
}
