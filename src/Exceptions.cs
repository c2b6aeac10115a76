/*
 * The namespace that QuizHandler and AndroidAppFilter import; none of its types is used in src.
 */
namespace Exceptions
{
}
