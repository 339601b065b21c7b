// Replacements for Unity plug-ins: see README.md.
namespace Plugins
{
}
