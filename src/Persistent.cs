/*
 * Marks a class, field or property with a name, empty by default, and an updateOnInstantiation
 * flag, false by default; it only holds these values.
 */
using UnityEngine;
using System;

[AttributeUsage(   AttributeTargets.Field
                 | AttributeTargets.Property
                 | AttributeTargets.Class
                 )]
public class Persistent : Attribute
{
   public string name;
   public bool updateOnInstantiation;

   public Persistent(   string name = "",
                        bool updateOnInstantiation = false)
   {
      this.name                  = name;
      this.updateOnInstantiation = updateOnInstantiation;
   }
}
