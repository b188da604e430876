/*
 * Stand-in for the hpUIFramework assembly: StyleWindow is the base class of the program's windows.
 * It is a plain Window; the original framework's look is not rebuilt.
 */
using System.Windows;

namespace hpUIFramework
{
    public class StyleWindow : Window
    {
    }
}
