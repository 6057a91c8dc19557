using System.Linq;

namespace FluentPDF.Settings.Javascript
{
    /// <summary>
    /// Produces JavaScript snippets that read and switch layers when the document opens.
    /// </summary>
    public interface IJavaScriptOpenActionSettings
    {
        /// <summary>
        /// It will add the method at the end after add includes if needed
        /// The location of the variable is undefined and can cause other functions not to work. Therefore
        /// javaScriptMethodOnOpen  must go before this variable it it is used
        /// </summary>
        /// <param name="javaScriptMethodOnOpen">
        /// Setting a layer from javascript
        /// 
        /// var layerToSet = gridLayerReferenceName. FluentGetLayerOnPage(headerLayerVariable);
        /// gridLayerReferenceName.FluentIsOn(layerToSet[index].number, layerToSet[index].on);
        /// 
        /// from GetLayersOnPage();</param>
        void OtherOpening(string javaScriptMethodOnOpen);

        /// <summary>
        /// Returns script that gets the layers on a page; the Get methods below take its variable
        /// name.
        /// </summary>
        string GetLayersOnPage();
        /// <summary>
        /// Both arguments are JavaScript text, namely an index array and a variable name, not
        /// values.
        /// </summary>
        string GetIsAnyOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAnyOff(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAllOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAllOff(string layerIndexArray, string variableNameForLayersOnPage);
        /// <summary>
        /// Toggle, On and Off change layer state, where the IsAny and IsAll methods only test it.
        /// </summary>
        string GetToggle(string layerIndexArray, string variableNameForLayersOnPage);
        string GetOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetOff(string layerIndexArray, string variableNameForLayersOnPage);
    }
}
