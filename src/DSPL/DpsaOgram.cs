/*
 * Declares an empty public class in the DSPL namespace, with no members.
 */
namespace DSPL
{
    using Microsoft.Win32;
    using Zalrotor.RF.Lancer.GPMeasDSP;
    using Zalrotor.RF.RSA.Shared;

    public class DpsaOgram
    {
    }
}
