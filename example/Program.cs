// Does the host POS's part: creates the plugin, as the POS does once the licence is granted, and
// disposes it, as the POS does on closing.
using (new Plugin.EntryPoint())
{
}
