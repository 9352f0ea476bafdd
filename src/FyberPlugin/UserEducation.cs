/*
 * Lists user education levels, with other first as the zero value.
 */
namespace FyberPlugin
{
    public enum UserEducation
    {
        other,
        none,
        high_school,
        in_college,
        some_college,
        associates,
        bachelors,
        masters,
        doctorate
    }
}
