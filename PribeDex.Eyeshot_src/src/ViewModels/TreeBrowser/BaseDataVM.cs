using System.Collections.Generic;
using Common.ViewModels.Base;

namespace PribeDex.Eyeshot_src.ViewModels.TreeBrowser
{
    /// <summary>
    /// One node of the tree browser: a name and its child nodes.
    /// </summary>
    public class BaseDataVM : BaseViewModel
    {
        public BaseDataVM(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<BaseDataVM> Children { get; } = new List<BaseDataVM>();
    }
}
