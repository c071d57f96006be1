/*
 * Contract for password generators that report their allowed length range.
 */
namespace Model
{
    public interface IPasswordGenerator
    {
        string GeneratePassword(PasswordGenerationInfo info);

        int MinimumLength { get; }

        int MaximumLength { get; }
    }
}
