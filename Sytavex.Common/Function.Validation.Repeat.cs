/*
 * Each public check fetches a stored pattern from NativeLoader.AssemblyLoader.GetString by a
 * numeric index and passes it, with the input, to RegexIsMatch, returning that call's result
 * unchanged.
 */
using System.Text;

namespace Sytavex.Common
{
    public partial class Function
    {
        /// <summary>
        /// NoInlining stops the JIT from folding a check into its callers, so each check stays a
        /// separate call; every method below carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckEnglish(string input)
        {
            // The index chooses which stored pattern applies, and each check passes a different
            // index, so changing one number changes only that check's rule.
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(484));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckInteger(string input)
        {
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(498));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckLetterAndNumber(string input)
        {
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(516));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckNumber(string input)
        {
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(550));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckNumberNotZero(string input)
        {
            // This differs from CheckNumber only in the index it passes, so the two rules are
            // separate stored patterns rather than one built on the other.
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(564));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckPrice(string input)
        {
            return RegexIsMatch(input, NativeLoader.AssemblyLoader.GetString(586));
        }
    }
}
