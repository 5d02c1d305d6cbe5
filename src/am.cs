/*
 * Declares an empty internal class with no members or behavior.
 */
using UnityEngine;

class am { }
