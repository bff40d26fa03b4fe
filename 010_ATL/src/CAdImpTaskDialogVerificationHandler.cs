/*
 * Adapts a native verification handler to the managed interface by keeping its raw pointer, which
 * the constructor stores without a check and GetVerificationHandler returns as it is.
 */
using Autodesk.Windows;

internal partial class CAdImpTaskDialogVerificationHandler : ITaskDialogVerificationHandler
{
    private unsafe CAdTaskDialogVerificationHandler* mpVerificationHandler;

    public unsafe CAdImpTaskDialogVerificationHandler(CAdTaskDialogVerificationHandler* pVerification)
    {
        mpVerificationHandler = pVerification;
    }

    public unsafe CAdTaskDialogVerificationHandler* GetVerificationHandler()
    {
        return mpVerificationHandler;
    }
}
