/*
 * Wraps native pointers for managed code: a window handle exposed to Windows Forms through
 * IWin32Window, hex formatting of pointers, and a delegate factory whose callback resets native
 * state.
 */
using System;

class CWindowWrapper : System.Windows.Forms.IWin32Window
{
    private IntPtr m_hWnd;
    public unsafe CWindowWrapper(HWND__* hWnd)
    {
        m_hWnd = new IntPtr(hWnd);
    }
    public IntPtr Handle
    {
        get { return m_hWnd; }
    }
    public override string ToString()
    {
        // Uppercase hex with no padding, so a handle of 6700 gives "0x1A2C".
        return "0x" + Handle.ToString("X");
    }
}

partial class COptNameChangeHelper
{
    public unsafe override string ToString()
    {
        return "0x" + new IntPtr(NameChangeFunc).ToString("X");
    }
}

class CApiHelper
{
    private CApiHelper() { }
    private int ApiCall(object ObjectData)
    {
        // ObjectData is not read; the call always returns 0.
        Module1.ResetNativeState();
        return 0;
    }
    public static SeldaFen.GitSccLib.GitSCC.ApiDelegate Create()
    {
        CApiHelper helper = new CApiHelper();
        // The delegate keeps the private helper instance alive.
        return new SeldaFen.GitSccLib.GitSCC.ApiDelegate(helper.ApiCall);
    }
}

class CPopulateDirHelper
{
    private unsafe void* CallerData = null;
}

class CPopulateHelper
{
    private unsafe void* CallerData = null;
}

class CQueryChangesHelper
{
    private unsafe void* CallerData = null;
}

class CQueryInfoExHelper
{
    unsafe void * CallerData;
}
