/*
 * Declares an empty class with no members.
 */
using CS.Net;
using UnityEngine;

public class NetSendActivity
{
}
