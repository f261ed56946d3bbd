using TalriTiaAppUtilities.Units;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Provides definitions of valid arguments for RSG command.
  /// </summary>
  public class ArgumentsFormat
  {
    /// <summary>
    /// The index runs from 0 to Count - 1 and follows the order of the command's arguments.
    /// </summary>
    public ArgumentDescription this[int index]
    {
      get { return args[index]; }
    }
    public int Count
    {
      get { return args.Length; }
    }

    /// <summary>
    /// The array is kept as given and not copied. Its order defines the argument positions for the
    /// command.
    /// </summary>
    internal ArgumentsFormat(params ArgumentDescription[] argsDesc)
    {
      args = argsDesc;
    }
    private readonly ArgumentDescription[] args;
  }

  /// <summary>
  /// Represents specification of single RSG command's argument.
  /// </summary>
  public class ArgumentDescription
  {
    public readonly ValueDescription ValueDesc;
    
    /// <summary>
    /// Argument's name - in terms of company documents (i.e. RSG user manual).
    /// </summary>
    public readonly string ArgumentName;

    /// <summary>
    /// Suggested name of the argument shown to the user.
    /// </summary>
    public readonly string ArgumentFriendlyName;

    /// <summary>
    /// When no friendly name is given, it falls back to the manual argument name, so it is never
    /// null unless the name is null.
    /// </summary>
    internal ArgumentDescription(ValueDescription valueDesc, 
      string argumentName, string argumentUserFriendlyName = null)
    {
      ValueDesc = valueDesc;
      ArgumentName = argumentName;
      ArgumentFriendlyName = argumentUserFriendlyName != null ?
        argumentUserFriendlyName : argumentName;
    }
  }
}
