/*
 * Declares a ushort-backed enum in which each member's value equals the number in its name.
 */
namespace SELVALOR.Application.DataUpload.Genome.Models
{
    public enum Libs : ushort
    {
        lib29 = 29,
        lib152 = 152,
        lib157 = 157,
        /// <summary>
        /// Listed out of numeric order, but every value is explicit, so reordering members never
        /// changes them.
        /// </summary>
        lib153 = 153,
        lib161 = 161,
        lib163 = 163,
        lib175 = 175,
        lib176 = 176,
        lib178 = 178,
        lib181 = 181,
        lib182 = 182,
        lib183 = 183,
        lib912 = 912,


    }
}
