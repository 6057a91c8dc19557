/*
 * Floor plan page kinds are numbered 1 to 4, so the default value 0 matches no member.
 */
namespace PrefabPrint.Print.StoreyFloorPlan {
	public enum StoreyFloorPlanEnum {
		FloorPlan = 1,
		OneLoadCombinationOnPage = 2,
		AllLoadCombinationOnPage = 3,
		MaximumValueLoadCombinationTypesOnPage = 4
	}
}
