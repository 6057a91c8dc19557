/*
 * Exposes a single integer through Values, which takes no arguments.
 */
namespace Domain.Settings {
    public interface IDecimalSettings {
        int Values();
    }
}
