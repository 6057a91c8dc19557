/*
 * Converts a model to its DTO type T; because T is covariant, an IDto<Derived> can stand where an
 * IDto<Base> is expected.
 */
namespace Domain.Models.Dimension;

public interface IDto<out T>
{
    T ConvertToDto();
}
