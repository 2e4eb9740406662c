using System.Collections.Generic;

namespace Model.ViewModel
{
    /// <summary>A node of the pages' option trees.</summary>
    public class OptionTree
    {
        public string id { get; set; }
        public string text { get; set; }
        public List<OptionTree> nodes { get; set; }
    }

    /// <summary>The settings and nodes of a bootstrap tree view.</summary>
    public class BootstrapTree
    {
        public bool highlightSelected { get; set; }
        public string selectedIcon { get; set; }
        public string tagsClass { get; set; }
        public List<OptionTree> data { get; set; }
    }
}
