/*
 * Closes the generic map and pair over string keys and GameObject values so Unity can serialize
 * them.
 */
using System;
using UnityEngine;
using Serialize;

[Serializable]
public class StringAndGameObjectMap : MapBase<string, GameObject, StringAndGameObjectPair> {}

[Serializable]
public class StringAndGameObjectPair : KeyAndValue<string, GameObject> {}
