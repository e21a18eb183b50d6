namespace GnokiiDLL_VB.My {
    using System.Diagnostics;
    using Microsoft.VisualBasic;
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
    }
}
