/*
 * Wraps an editor together with the id and display name of its external operation and a level set
 * from the proxy object kind. It also carries lists of linked ids, distances, an age and a
 * recalculation counter for callers to fill in and read.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class LevelIProxyOperEditor 
    {
        public IProxyOperEditor OperEditorInetrface { get; set; }
        public TFProxyObjectsId ProxyObjectsId { get; set; }

        public ulong ExternalID { get; set; } 
        /// <summary>
        /// Both id lists start empty, and nothing in this class adds to them.
        /// </summary>
        public List<ulong> ExternalID_To { get; set; } = new List<ulong>();
        public List<ulong> ExternalID_From { get; set; } = new List<ulong>();
        public string ObjectName { get; set; } = "";

        public int Level { get; set; }

        public int Distance_To { get; set; }
        public int Distance_To_Opposit { get; set; }
        public int Age { get; set; }

        public int RecalculationCounter { get; set; }
        public bool AdditionalDetailRecalculation {  get; set; }
        public LevelIProxyOperEditor( IProxyOperEditor operEditorInetrface, TFProxyObjectsId proxyObjectsId, ExternalOperation external) 
        {
            OperEditorInetrface = operEditorInetrface;
            // external must not be null here, because its id is read directly.
            ExternalID = external.GetObjectId();
            ProxyObjectsId = proxyObjectsId;

            // Level follows the proxy kind: SingleRowPlanetaryGear and ThreePinionChain get 0, the
            // three gearing kinds get 1, spline and key joints get 2, and shafts and wheels get 3.
            // Any other kind gets 4, so for example a BevelGearing gets 1.
            if (proxyObjectsId == TFProxyObjectsId.SingleRowPlanetaryGear || proxyObjectsId == TFProxyObjectsId.ThreePinionChain)
            {
                Level = 0;
            }
            else
            {
                if (proxyObjectsId ==  TFProxyObjectsId.Gearing || proxyObjectsId == TFProxyObjectsId.BevelGearing ||  proxyObjectsId == TFProxyObjectsId.WormGearing)
                {
                    Level = 1;
                }
                else
                {
                    if (proxyObjectsId == TFProxyObjectsId.SplineJoint || proxyObjectsId == TFProxyObjectsId.KeyJoint)
                    {
                        Level = 2;
                    }
                    else
                    {
                        if (proxyObjectsId == TFProxyObjectsId.Shaft || proxyObjectsId == TFProxyObjectsId.Wheel)
                        {
                            Level = 3;
                        }
                        else
                        {
                            Level = 4;
                        }
                    }
                }
            }
            // This replaces the "" default with the operation's display name.
            ObjectName = external?.DisplayName;
        }
    }
}
