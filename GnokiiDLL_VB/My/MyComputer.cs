/*
 * Declares the My.Computer type of the Visual Basic My namespace.
 */
namespace GnokiiDLL_VB.My {
    using System.Diagnostics;
    using Microsoft.VisualBasic;
    
    /// <summary>
    /// It adds no members and inherits all of them from Devices.Computer.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer {
    }
}
