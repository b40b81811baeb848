/*
 * Declares VendorAPI, an internal class with no members, in the LanneNex namespace.
 */
using CSharpAPI5;

namespace LanneNex
{
    class VendorAPI
    {

    }
}
