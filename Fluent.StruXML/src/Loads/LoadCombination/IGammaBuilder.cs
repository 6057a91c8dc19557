/*
 * Step that takes a gamma factor as a plain double and returns TBuilder.
 */
namespace Fluent.StruXML.Loads.LoadCombination
{
    public interface IGammaBuilder<out TBuilder>
    {
        TBuilder GammaFactor(double factor);
    }
}
