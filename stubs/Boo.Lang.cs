// Stand-in for the Boo.Lang namespace: the scripts import it and call nothing in it.
namespace Boo.Lang {
    internal class Placeholder {}
}
