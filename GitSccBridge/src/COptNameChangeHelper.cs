using System;

partial class COptNameChangeHelper
{
    // The IDE's name-change callback handed over with SCC_OPT_NAMECHANGEPFN (MSSCCI's
    // OPTNAMECHANGEPFN: caller data, old name, new name).
    private unsafe void* NameChangeFunc = null;
}
