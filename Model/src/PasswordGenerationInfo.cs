/*
 * Request options: desired length, which keyboard hands to use, and whether to include symbols.
 */
namespace Model
{
    public struct PasswordGenerationInfo
    {
        public int Length { get; set; }
        public bool UseLeftHand { get; set; }
        public bool UseRightHand { get; set; }
        public bool UseSymbols { get; set; }
    }
}
