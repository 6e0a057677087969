// Stand-in for the Windows API Code Pack shell icon reference (Microsoft.WindowsAPICodePack.Shell):
// keeps the module path and icon index it is given.
namespace Microsoft.WindowsAPICodePack.Shell
{
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
            : this()
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; set; }
        public int ResourceId { get; set; }
    }
}
