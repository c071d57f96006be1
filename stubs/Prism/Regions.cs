// Stand-in for Prism 5's regions (Microsoft.Practices.Prism.Regions), which no registry here serves;
// it holds only the members that this program and its window call.
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion
    {
        object Context { get; set; }

        object ActiveView { get; }

        void Add(object view);

        void Add(object view, string viewName);

        object GetView(string viewName);

        void Activate(object view);
    }

    public interface IRegionManager
    {
        RegionCollection Regions { get; }
    }

    /// <summary>
    /// Shows one view at a time: the first view added, until another is activated.
    /// </summary>
    public class Region : IRegion, INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _namedViews = new Dictionary<string, object>();
        private object _activeView;

        public event PropertyChangedEventHandler PropertyChanged;

        public object Context { get; set; }

        /// <summary>
        /// The view the window shows for this region.
        /// </summary>
        public object ActiveView
        {
            get { return _activeView; }
        }

        public void Add(object view)
        {
            if (_activeView == null)
            {
                Activate(view);
            }
        }

        /// <summary>
        /// A name already taken in this region throws.
        /// </summary>
        public void Add(object view, string viewName)
        {
            _namedViews.Add(viewName, view);
            Add(view);
        }

        /// <summary>
        /// Null when no view has that name.
        /// </summary>
        public object GetView(string viewName)
        {
            object view;
            _namedViews.TryGetValue(viewName, out view);
            return view;
        }

        public void Activate(object view)
        {
            _activeView = view;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs("ActiveView"));
            }
        }
    }

    /// <summary>
    /// Makes a region the first time its name is asked for, so the window and the module reach the
    /// same one.
    /// </summary>
    public class RegionCollection
    {
        private readonly Dictionary<string, IRegion> _regions = new Dictionary<string, IRegion>();

        public IRegion this[string regionName]
        {
            get
            {
                IRegion region;
                if (!_regions.TryGetValue(regionName, out region))
                {
                    region = new Region();
                    _regions.Add(regionName, region);
                }
                return region;
            }
        }
    }

    public class RegionManager : IRegionManager
    {
        private readonly RegionCollection _regions = new RegionCollection();

        public RegionCollection Regions
        {
            get { return _regions; }
        }
    }
}
