// Stand-in for the Obfuz obfuscation package, which no registry here serves. Entry imports its
// namespace and uses none of its members, so only the namespace is declared, compiled with the part.
namespace Obfuz { }
