/*
 * Defines the bindable contract for the password screen: generation options, the resulting
 * password and three commands. MainContentViewModel implements it, and MainViewsController
 * resolves it to place its view in the content region.
 */
using System.ComponentModel;
using System.Diagnostics;
using Infrastructure;
using Microsoft.Practices.Prism.Commands;

namespace ViewsAndViewModels.Interfaces
{
  /// <summary>
  /// This interface provides all the properties that viewmodel, viewish must navigate
  /// to act (bind) requested behaviors.
  /// </summary>
  public interface IMainContentViewModel : IViewModel
  {
    /// <summary>
    /// In MainContentViewModel, changing this or any of the checkbox options regenerates the
    /// password and then refreshes the command states.
    /// </summary>
    [Description("The number of characters in the generated password; bound to the slider view")]
    int PasswordLength { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    [Description("If generated password will contain left-handed keys, bound to a checkbox")]
    bool IsLeftHandChecked { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    [Description("If generated password will contain right-handed keys, bound to a checkbox")]
    bool IsRightHandChecked { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    [Description("If the generated password will contain symbols, bound to a checkbox")]
    bool IsIncludeSymbolsChecked { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    /// <summary>
    /// Cleared before each generation, and left empty when neither hand is checked.
    /// </summary>
    [Description("Final value of the generated password, bound to a textbox")]
    string ComputedPassword { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }

    /// <summary>
    /// Enabled only while ComputedPassword is non-empty.
    /// </summary>
    DelegateCommand CopyToClipboardCommand { get;  }
    /// <summary>
    /// Never executable in MainContentViewModel.
    /// </summary>
    DelegateCommand SaveToFileCommand { get; }
    /// <summary>
    /// Enabled only when at least one hand is checked.
    /// </summary>
    DelegateCommand RegenerateCommand { get; }
  }
}
