/*
 * Declares an empty manager class with no fields or methods.
 */
using UnityEngine;
public class AIBaseManager {

	
}
