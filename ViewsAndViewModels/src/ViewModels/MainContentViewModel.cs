using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Model;
using ViewsAndViewModels.Interfaces;

namespace ViewsAndViewModels.ViewModels
{
  /// <summary>
  /// Every option setter regenerates the password at once, so the screen always shows a result for
  /// the current options or a tip.
  /// </summary>
  public sealed class MainContentViewModel : ViewModelBase, IMainContentViewModel
  {
    /// <summary>
    /// Plugin interface for generating a password
    /// </summary>
    private readonly IPasswordGenerator _generator;

    private string _errorText;
    private string _tip;
    private int _passwordLength;
    private bool _isLeftHandChecked;
    private bool _isRightHandChecked;
    private bool _isIncludeSymbolsChecked;
    private string _computedPassword;

    /// <summary>
    /// Error Text
    /// </summary>
    [Description("Helpful text if the user cannot compute a password")]
    public string ErrorText
    {
      [DebuggerStepThrough]
      get { return _errorText; }
      [DebuggerStepThrough]
      set
      {
        if (value != _errorText)
        {
          _errorText = value;
          OnPropertyChanged("ErrorText");
        }
      }
    }
    
    /// <summary>
    /// Tip Text
    /// </summary>
    [Description("General tool tip")]
    public string Tip
    {
      [DebuggerStepThrough]
      get { return _tip; }
      [DebuggerStepThrough]
      set
      {
        if (value != _tip)
        {
          _tip = value;
          OnPropertyChanged("Tip");
        }
      }
    }

    /// <summary>
    /// Length property
    /// </summary>
    [Description("The number of characters in the generated password; bound to the slider view")]
    public int PasswordLength
    {
      [DebuggerStepThrough]
      get
      {
        return _passwordLength;
      }
      [DebuggerStepThrough]
      set
      {
        if (value != _passwordLength)
        {
          _passwordLength = value;
          OnPropertyChanged("PasswordLength");
          // A changed option invalidates the shown password, so it is regenerated before the
          // command states are refreshed.
          TryGenerate();
          RaiseCommands();
        }
      }
    }

    /// <summary>
    /// IsLeftHandChecked property
    /// </summary>
    [Description("If generated password will contain left-handed keys, bound to a checkbox")]
    public bool IsLeftHandChecked
    {
      [DebuggerStepThrough]
      get
      {
        return _isLeftHandChecked;
      }
      [DebuggerStepThrough]
      set
      {
        if (value != _isLeftHandChecked)
        {
          _isLeftHandChecked = value;
          OnPropertyChanged("IsLeftHandChecked");
          TryGenerate();
          RaiseCommands();
        }
      }
    }

    /// <summary>
    /// IsRightHandChecked property
    /// </summary>
    [Description("If generated password will contain right-handed keys, bound to a checkbox")]
    public bool IsRightHandChecked
    {
      [DebuggerStepThrough]
      get
      {
        return _isRightHandChecked;
      }
      [DebuggerStepThrough]
      set
      {
        if (value != _isRightHandChecked)
        {
          _isRightHandChecked = value;
          OnPropertyChanged("IsRightHandChecked");
          TryGenerate();
          RaiseCommands();
        }
      }
    }

    /// <summary>
    /// IncludeSymbolsChecked property
    /// </summary>
    [Description("If the generated password will contain symbols, bound to a checkbox")]
    public bool IsIncludeSymbolsChecked
    {
      [DebuggerStepThrough]
      get
      {
        return _isIncludeSymbolsChecked;
      }
      [DebuggerStepThrough]
      set
      {
        if (value != _isIncludeSymbolsChecked)
        {
          _isIncludeSymbolsChecked = value;
          OnPropertyChanged("IsIncludeSymbolsChecked");
          TryGenerate();
          RaiseCommands();
        }
      }
    }

    /// <summary>
    /// ComputedPassword property
    /// </summary>
    [Description("Final value of the generated password, bound to a textbox")]
    public string ComputedPassword
    {
      [DebuggerStepThrough]
      get { return _computedPassword; }
      [DebuggerStepThrough]
      set
      {
        if (value != _computedPassword)
        {
          _computedPassword = value;
          OnPropertyChanged("ComputedPassword");
        }
      }
    }

    /// <summary>
    /// Copy To Clipboard Command
    /// </summary>
    public DelegateCommand CopyToClipboardCommand { get; private set; }

    /// <summary>
    /// Save To File Command (not used)
    /// </summary>
    public DelegateCommand SaveToFileCommand { get; private set; }

    /// <summary>
    /// Regenerate Password command
    /// </summary>
    public DelegateCommand RegenerateCommand { get; private set; }

    /// <summary>
    /// CTOR, assign Commands, assign properties, try to gen a password right away
    /// </summary>
    public MainContentViewModel(IMainContentView view, IPasswordGenerator generator) : base(view)
    {
      // This must come before the property assignments below, because their setters call
      // TryGenerate, which uses _generator.
      _generator = generator;
      CopyToClipboardCommand = new DelegateCommand(ExecuteCopyToClipboardCommand, CanExecuteCopyToClipboardCommand);
      SaveToFileCommand = new DelegateCommand(ExecuteSaveToFileCommand, CanExecuteSaveToFileCommand);
      RegenerateCommand = new DelegateCommand(ExecuteRegenerateCommand, CanExecuteRegenerateCommand);

      // Example: setting length 4 runs TryGenerate while no hand is checked yet, so the tip
      // appears. Setting IsLeftHandChecked then generates a 4-character password, and the final
      // TryGenerate replaces it with another.
      PasswordLength = 4;
      ComputedPassword = string.Empty;
      IsLeftHandChecked = true;
      ErrorText = string.Empty;
      TryGenerate();
    }

    /// <summary>
    /// Clears the outputs, then generates a password when the options allow it;
    /// otherwise shows a tip to the user.
    /// </summary>
    private void TryGenerate()
    {
      // Clearing first means a stale password never stays visible once the options become invalid,
      // and copying is then disabled.
      ComputedPassword = string.Empty;
      // The chained assignment sets Tip first and then gives ErrorText the same empty value.
      ErrorText = Tip = string.Empty;

      // at least one hand must be selected
      if (CanCompute())
      {
        var passwordGenerationInfo = new PasswordGenerationInfo
                                       {
                                         Length = PasswordLength,
                                         UseLeftHand = IsLeftHandChecked,
                                         UseRightHand = IsRightHandChecked,
                                         UseSymbols = IsIncludeSymbolsChecked
                                       };

        // CanExecuteCopyToClipboardCommand reads Length on this value, so the generator is
        // expected to return a non-null string.
        ComputedPassword = _generator.GeneratePassword(passwordGenerationInfo);
      }
      else
      {
        // Symbols alone land here: with neither hand checked there is nothing to generate,
        // whatever the symbols box says.
        Tip = "Cannot compute a new password.  Please select a checkbox...";
        ErrorText = Tip;
      }
    }

    /// <summary>
    /// LeftHand or RightHand
    /// </summary>
    private bool CanCompute()
    {
      // Symbols are deliberately not counted; a password needs at least one hand's keys.
      if( IsLeftHandChecked || IsRightHandChecked )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Allows user to generate new password, useful for last value on the screen
    /// </summary>
    private void ExecuteRegenerateCommand()
    {
      TryGenerate();
    }

    /// <summary>
    /// Computing a password must be valid before we can regenerate
    /// </summary>
    private bool CanExecuteRegenerateCommand()
    {
      // Regenerate is enabled exactly when an option change would produce a password.
      return CanCompute();
    }

    /// <summary>
    /// Not used
    /// </summary>
    private void ExecuteSaveToFileCommand()
    {
    }

    /// <summary>
    /// Saving is not supported
    /// </summary>
    private bool CanExecuteSaveToFileCommand()
    {
      return false;
    }

    /// <summary>
    /// Copies the password to the clipboard.
    /// </summary>
    private void ExecuteCopyToClipboardCommand()
    {
      // The CanExecute check keeps this from running on an empty password.
      Clipboard.SetText(ComputedPassword);
    }

    /// <summary>
    /// Must have a password
    /// </summary>
    private bool CanExecuteCopyToClipboardCommand()
    {
      // After a failed TryGenerate the password is the empty string, so copy stays disabled.
      if( ComputedPassword.Length > 0 )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Each command's CanExecute depends on the options or on ComputedPassword, so all of them are
    /// re-queried after any option change.
    /// </summary>
    private void RaiseCommands()
    {
      if (CopyToClipboardCommand != null)
      {
        CopyToClipboardCommand.RaiseCanExecuteChanged();
      }
      if (SaveToFileCommand != null)
      {
        SaveToFileCommand.RaiseCanExecuteChanged();
      }
      if (RegenerateCommand != null)
      {
        RegenerateCommand.RaiseCanExecuteChanged();
      }
    }
  }
}
