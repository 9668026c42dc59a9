/*
 * Declares an empty internal class with no fields, properties or text.
 */
namespace WindowsFormsApp2.language
{
    class language_AgreementName
    {
    }
}
