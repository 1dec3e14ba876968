/*
 * Unregisters nine custom report functions and then registers them again. Each phase sits in its
 * own try block, so errors from either phase never reach the caller.
 */
using System;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        internal static void RegisterCustomFunctions()
        {
            // UnRegister
            try
            {
                // If an UnRegister call throws, the later calls in this block are skipped. The
                // exception is swallowed, so the Register block below still runs.
                LANRERIAAmountToWordsFunction.UnRegister();
                LANRERIACurrencyFormaterFunction.UnRegister();
                LANRERIAGetUserNameFunction.UnRegister();
                LANRERIAGetUserSignatureFunction.UnRegister();
                LANRERIAGetDivisionLogoFunction.UnRegister();
                LANRERIAGetAuthorizerSignatureFunction.UnRegister();
                LANRERIAGetIDMarkStringFunction.UnRegister();
                LANRERIAGetItemImageFunction.UnRegister();
                FCAGetTagImageFunction.UnRegister();
            }
            catch (Exception)
            {
                // intentional empty error block
            }
            // Register
            try
            {
                // If a Register call throws, every function listed after it is left unregistered.
                // No error is reported to the caller.
                LANRERIAAmountToWordsFunction.Register();
                LANRERIACurrencyFormaterFunction.Register();
                LANRERIAGetUserNameFunction.Register();
                LANRERIAGetUserSignatureFunction.Register();
                LANRERIAGetDivisionLogoFunction.Register();
                LANRERIAGetAuthorizerSignatureFunction.Register();
                LANRERIAGetIDMarkStringFunction.Register();
                LANRERIAGetItemImageFunction.Register();
                FCAGetTagImageFunction.Register();
            }
            catch
            {
                // intentional empty error block
            }
        }
    }
}
