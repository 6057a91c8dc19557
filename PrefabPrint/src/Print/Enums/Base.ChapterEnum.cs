/*
 * Chapter enumeration whose only member is Summary, so Summary has the value zero.
 */
namespace PrefabPrint.Print.Enums {
    public enum ChapterEnum {
        Summary,
    }
}
