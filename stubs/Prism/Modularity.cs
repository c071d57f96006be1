// Stand-in for Prism 5's module contract (Microsoft.Practices.Prism.Modularity), which no registry
// here serves.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}
