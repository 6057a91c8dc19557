using System.Collections.Generic;
using PribeDex.Eyeshot_src.TreeBrowserData;

namespace PribeDex.Eyeshot_src.ViewModels.TreeBrowser
{
    /// <summary>
    /// Root of the tree browser: project, storeys, element categories and elements, in the order of
    /// the tree data. ElementDictionary finds each element by its id.
    /// </summary>
    public class ProjectRootVM : BaseDataVM
    {
        public ProjectRootVM(ProjectRootData projectRootData) : base(projectRootData.Project)
        {
            foreach (var storeyData in projectRootData.Storeys)
            {
                var storey = new BaseDataVM(storeyData.Storey);
                Children.Add(storey);

                foreach (var categoryData in storeyData.ElementCategories)
                {
                    var category = new BaseDataVM(categoryData.ElementType.ToString());
                    storey.Children.Add(category);

                    foreach (var elementData in categoryData.Elements)
                    {
                        var element = new ElementDataVM(elementData);
                        category.Children.Add(element);
                        ElementDictionary[element.Id] = element;
                    }
                }
            }
        }

        public Dictionary<int, ElementDataVM> ElementDictionary { get; } = new Dictionary<int, ElementDataVM>();
    }
}
