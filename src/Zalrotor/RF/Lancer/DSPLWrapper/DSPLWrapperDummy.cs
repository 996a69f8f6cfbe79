/*
 * Defines a single-member enumeration whose only value, dummy, equals zero.
 */
namespace Zalrotor.RF.Lancer.DSPLWrapper
{
    public enum DSPLWrapperDummy
    {
        dummy
    };
}
