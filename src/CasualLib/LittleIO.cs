/*
 * The namespace WebLoader and WwwLoader import; nothing in it is used yet.
 */
namespace LittleIO
{
}
