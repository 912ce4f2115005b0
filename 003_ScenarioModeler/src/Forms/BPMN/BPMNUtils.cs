/*
 * Holds only string constants: the master names of the BPMN stencil shapes, the BPMN template file
 * name, the Visio custom property cell prefix and a few other literals. Code that matches shapes
 * and properties by name can use them.
 */
using System.Windows.Forms;
using System.Diagnostics;


using System.CodeDom;
using System.CodeDom.Compiler;


namespace Scenario.Modeler.Forms.BPMN
{
	public class BPMNUtils
	{
        public const string COST_PROPERTY = "Cost";
        public const string AUDIT_DIAGRAM_TEMPLATE = @"BPMN.VST";
        /// <summary>
        /// Visio names custom property cells as Prop. followed by the property name, so this prefix
        /// joined with COST_PROPERTY gives Prop.Cost.
        /// </summary>
        public const string CUSTOM_PROPERTY_PREFIX = "Prop.";
        public const string ASTERISK = "*";

        public const string Start_MASTER = "Start";
		public const string End_MASTER = "End";
		public const string Intermediate_MASTER = "Intermediate";
		public const string Activity_MASTER = "Activity";
		public const string Gateway_MASTER = "Gateway";
		public const string GatewayOR_MASTER = "Gateway OR";
		public const string GatewayAND_MASTER = "Gateway AND";
		public const string GatewayXOR_MASTER = "Gateway XOR";
		public const string GatewayEvent_MASTER = "Gateway Event-Based";
		public const string GatewayComplex = "Gateway Complex";
		public const string Flow_MASTER = "Flow";
		public const string MessageFlow_MASTER = "Message Flow";
		public const string Attribute_MASTER = "3D stack top";
		public const string COLLAPSED_SUBPROCESS_MASTER = "Collapsed Sub-Process";
		public const string POOL_LANE_MASTER = "Pool/Lane";
        public const string SHEET_POOL_LANE_MASTER = "Sheet.4";

	}
}
