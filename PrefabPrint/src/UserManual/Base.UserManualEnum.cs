/*
 * Identifies user manual entries by integer value: None is 0, AllVideos is 1, the top-level
 * categories are 2 to 5, lists sit in the thousands and single items in the hundred thousands.
 */
namespace PrefabPrint.UserManual {
    public enum UserManualEnum {
        /// <summary>
        /// None is 0, which is the value an uninitialized UserManualEnum takes.
        /// </summary>
        None = 0,
        AllVideos = 1,
        
        Modeling = 2, 
        Design = 3, 
        Loads = 4,
        Theory = 5,

        
        ModelingVideos = 2000,
        ModelingStepByStepGuides = 2001,

        
        /// <summary>
        /// Design lists start at 3000, sharing the leading digit of Design = 3, and items 3002 to
        /// 3004 continue that range.
        /// </summary>
        DesignVideos = 3000,
        DesignStepByStepGuides = 3001,
        StepByStepAnchorageYieldStrength = 3002,
        AnchorageConnecting = 3003,
        ConcreteStepByStep = 3004,

        LoadsVideos = 4000,
        

        /// <summary>
        /// Video's Modeling
        /// </summary>
        AnchoragesModeling = 200000,
        PlasticOptimizationModeling = 200030,

        /// <summary>
        /// Video's Design
        /// </summary>
        
        #region ConcreteDesign
        ConcreteDesign = 300000,
        ConcreteCompressionDesign = 300001,
        ConcreteTensionDesign = 300002,
        AnchoragesDesignValue = 300003,
        #endregion



        
        PlasticDistributionTheory = 400000
    }
}
