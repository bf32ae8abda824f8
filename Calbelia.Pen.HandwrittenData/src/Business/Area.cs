/*
 * Models one named, typed rectangular region of a page. The region holds an ordered list of stroke
 * layers and an attribute table keyed by the name constants below. The type is kept as a string
 * and turned into the AreaType bit enum only when GetEnumType is called. Recognition state lives
 * in the attribute table: RecognitionDirty writes its flag there and, when set to true, blanks the
 * stored result and clears the segment. The character-grid helpers divide the bounds width by the
 * "char-width" attribute to count boxes. Layer lookups scan Layers in stored order and stop at the
 * first match.
 */
using System;
using System.Collections;
using System.Drawing;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;


namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// This class represents an area in a Page. An area contains some strokes.
	/// </summary>
	[Serializable]
	public class Area
	{	
		//Type of area in case of a form.
		public const string AREA_TYPE_DRAWING						 = "drawing";
		/// <summary>
		/// GetEnumType matches these AREA_TYPE_ strings exactly and case-sensitively. A type string
		/// that is not one of them maps to AreaType.Drawing.
		/// </summary>
		public const string AREA_TYPE_TEXT							 = "text";
		public const string AREA_TYPE_SERVICE						 = "service";
		public const string AREA_TYPE_CHECKBOX						 = "checkbox";
		public const string AREA_TYPE_MAGICBOX						 = "magicbox";
		public const string AREA_TYPE_LOCAL_ACTION					 = "localaction";

		//areas reserved to local actions:
		public const string LOCAL_ACTION_AREA_NAME_NEW_BOOK			 = "new logical book";
		public const string LOCAL_ACTION_AREA_NAME_NEW_PAGE			 = "new logical page";

		//areas reserved to magicbox actions:
		public const string MAGICBOX_AREA_NAME_DONE					 = "send";

		//areas reserved to services:
		public const string DRAWING_AREA_NAME						 = "drawing";
		/// <summary>
		/// These names are compared as plain lower-case strings, so a new name must be spelled
		/// exactly as it is stored.
		/// </summary>
		public const string TEXT_AREA_NAME_TO						 = "to";
		public const string TEXT_AREA_NAME_SUBJECT					 = "subject";
		public const string TEXT_AREA_NAME_TO2						 = "to2";
		public const string TEXT_AREA_NAME_CC						 = "cc";
		public const string TEXT_AREA_NAME_BCC						 = "bcc";
		public const string TEXT_AREA_NAME_START_MONTH				 = "startmonth";
		public const string TEXT_AREA_NAME_START_DAY				 = "startday";
		public const string TEXT_AREA_NAME_START_YEAR				 = "startyear";
		public const string TEXT_AREA_NAME_START_HOUR				 = "starthour";
		public const string TEXT_AREA_NAME_START_MINUTE				 = "startminute";
		public const string TEXT_AREA_NAME_END_HOUR					 = "endhour";
		public const string TEXT_AREA_NAME_END_MINUTE				 = "endminute";
		public const string CHECKBOX_AREA_NAME_START_AM				 = "startam";
		public const string CHECKBOX_AREA_NAME_START_PM				 = "startpm";
		public const string CHECKBOX_AREA_NAME_END_AM				 = "endam";
		public const string CHECKBOX_AREA_NAME_END_PM				 = "endpm";
		public const string CHECKBOX_AREA_NAME_REMINDER				 = "reminder";

		public const string TEXT_AREA_NAME_DUE_MONTH				 = "duemonth";
		public const string TEXT_AREA_NAME_DUE_DAY					 = "dueday";
		public const string TEXT_AREA_NAME_DUE_YEAR					 = "dueyear";

		//ICRt1 method area names
		public const string TEXT_AREA_NAME_ICRT1_A					 = "icrt1_a";
		/// <summary>
		/// Each icrt1_ name is the icrt1_ prefix followed by a character label. The icrt2_ group
		/// below repeats the same labels with the icrt2_ prefix.
		/// </summary>
		public const string TEXT_AREA_NAME_ICRT1_B					 = "icrt1_b";
		public const string TEXT_AREA_NAME_ICRT1_C					 = "icrt1_c";
		public const string TEXT_AREA_NAME_ICRT1_D					 = "icrt1_d";
		public const string TEXT_AREA_NAME_ICRT1_E					 = "icrt1_e";
		public const string TEXT_AREA_NAME_ICRT1_F					 = "icrt1_f";
		public const string TEXT_AREA_NAME_ICRT1_G					 = "icrt1_g";
		public const string TEXT_AREA_NAME_ICRT1_H					 = "icrt1_h";
		public const string TEXT_AREA_NAME_ICRT1_I					 = "icrt1_i";
		public const string TEXT_AREA_NAME_ICRT1_J					 = "icrt1_j";
		public const string TEXT_AREA_NAME_ICRT1_K					 = "icrt1_k";
		public const string TEXT_AREA_NAME_ICRT1_L					 = "icrt1_l";
		public const string TEXT_AREA_NAME_ICRT1_M					 = "icrt1_m";
		public const string TEXT_AREA_NAME_ICRT1_N					 = "icrt1_n";
		public const string TEXT_AREA_NAME_ICRT1_O					 = "icrt1_o";
		public const string TEXT_AREA_NAME_ICRT1_P					 = "icrt1_p";
		public const string TEXT_AREA_NAME_ICRT1_Q					 = "icrt1_q";
		public const string TEXT_AREA_NAME_ICRT1_R					 = "icrt1_r";
		public const string TEXT_AREA_NAME_ICRT1_S					 = "icrt1_s";
		public const string TEXT_AREA_NAME_ICRT1_T					 = "icrt1_t";
		public const string TEXT_AREA_NAME_ICRT1_U					 = "icrt1_u";
		public const string TEXT_AREA_NAME_ICRT1_V					 = "icrt1_v";
		public const string TEXT_AREA_NAME_ICRT1_W					 = "icrt1_w";
		public const string TEXT_AREA_NAME_ICRT1_X					 = "icrt1_x";
		public const string TEXT_AREA_NAME_ICRT1_Y					 = "icrt1_y";
		public const string TEXT_AREA_NAME_ICRT1_Z					 = "icrt1_z";
		public const string TEXT_AREA_NAME_ICRT1_ZERO				 = "icrt1_zero";
		public const string TEXT_AREA_NAME_ICRT1_ONE				 = "icrt1_one";
		public const string TEXT_AREA_NAME_ICRT1_TWO				 = "icrt1_two";
		public const string TEXT_AREA_NAME_ICRT1_THREE				 = "icrt1_three";
		public const string TEXT_AREA_NAME_ICRT1_FOUR				 = "icrt1_four";
		public const string TEXT_AREA_NAME_ICRT1_FIVE				 = "icrt1_five";
		public const string TEXT_AREA_NAME_ICRT1_SIX				 = "icrt1_six";
		public const string TEXT_AREA_NAME_ICRT1_SEVEN				 = "icrt1_seven";
		public const string TEXT_AREA_NAME_ICRT1_EIGHT				 = "icrt1_eight";
		public const string TEXT_AREA_NAME_ICRT1_NINE				 = "icrt1_nine";
		public const string TEXT_AREA_NAME_ICRT1_EXCLAM				 = "icrt1_exclam";
		public const string TEXT_AREA_NAME_ICRT1_QUOTAT				 = "icrt1_quotat";
		public const string TEXT_AREA_NAME_ICRT1_NUMBER				 = "icrt1_number";
		public const string TEXT_AREA_NAME_ICRT1_DOLLAR				 = "icrt1_dollar";
		public const string TEXT_AREA_NAME_ICRT1_PERCENT			 = "icrt1_percent";
		public const string TEXT_AREA_NAME_ICRT1_AMPERSAN			 = "icrt1_ampersan";
		public const string TEXT_AREA_NAME_ICRT1_APOSTR				 = "icrt1_apostr";
		public const string TEXT_AREA_NAME_ICRT1_LPARENTH			 = "icrt1_lparenth";
		public const string TEXT_AREA_NAME_ICRT1_RPARENTH			 = "icrt1_rparenth";
		public const string TEXT_AREA_NAME_ICRT1_ASTERISK			 = "icrt1_asterisk";
		public const string TEXT_AREA_NAME_ICRT1_PLUS				 = "icrt1_plus";
		public const string TEXT_AREA_NAME_ICRT1_COMMA				 = "icrt1_comma";
		public const string TEXT_AREA_NAME_ICRT1_MINUS				 = "icrt1_minus";
		public const string TEXT_AREA_NAME_ICRT1_STOP				 = "icrt1_stop";
		public const string TEXT_AREA_NAME_ICRT1_SOLIDUS			 = "icrt1_solidus";
		public const string TEXT_AREA_NAME_ICRT1_COLON				 = "icrt1_colon";
		public const string TEXT_AREA_NAME_ICRT1_SEMICOL			 = "icrt1_semicol";
		public const string TEXT_AREA_NAME_ICRT1_LESSTHAN			 = "icrt1_lessthan";
		public const string TEXT_AREA_NAME_ICRT1_EQUALS				 = "icrt1_equals";
		public const string TEXT_AREA_NAME_ICRT1_GTERTHAN			 = "icrt1_gterthan";
		public const string TEXT_AREA_NAME_ICRT1_QUESTION			 = "icrt1_question";
		public const string TEXT_AREA_NAME_ICRT1_COMMERAT			 = "icrt1_commerat";
		public const string TEXT_AREA_NAME_ICRT1_LOWLINE			 = "icrt1_lowline";
		//international chars
		public const string TEXT_AREA_NAME_ICRT1_POUND				 = "icrt1_pound";
		public const string TEXT_AREA_NAME_ICRT1_EURO				 = "icrt1_euro";
		public const string TEXT_AREA_NAME_ICRT1_ADIAERES			 = "icrt1_adiaeres";
		public const string TEXT_AREA_NAME_ICRT1_ODIAERES			 = "icrt1_odiaeres";
		public const string TEXT_AREA_NAME_ICRT1_UDIAERES			 = "icrt1_udiaeres";
		public const string TEXT_AREA_NAME_ICRT1_SS					 = "icrt1_ss";
		public const string TEXT_AREA_NAME_ICRT1_AGRAVE				 = "icrt1_agrave";
		public const string TEXT_AREA_NAME_ICRT1_ACIRCUM			 = "icrt1_acircum";
		public const string TEXT_AREA_NAME_ICRT1_CCEDILLA			 = "icrt1_ccedilla";
		public const string TEXT_AREA_NAME_ICRT1_EGRAVE				 = "icrt1_egrave";
		public const string TEXT_AREA_NAME_ICRT1_EACUTE				 = "icrt1_eacute";
		public const string TEXT_AREA_NAME_ICRT1_ECIRCUM			 = "icrt1_ecircum";
		public const string TEXT_AREA_NAME_ICRT1_EDIAERES			 = "icrt1_ediaeres";
		public const string TEXT_AREA_NAME_ICRT1_ICIRCUM			 = "icrt1_icircum";
		public const string TEXT_AREA_NAME_ICRT1_IDIAERES			 = "icrt1_idiaeres";
		public const string TEXT_AREA_NAME_ICRT1_OCIRCUM			 = "icrt1_ocircum";
		public const string TEXT_AREA_NAME_ICRT1_OE					 = "icrt1_oe";
		public const string TEXT_AREA_NAME_ICRT1_UGRAVE				 = "icrt1_ugrave";

		//ICRt2 special method area names
		public const string TEXT_AREA_NAME_ICRT2_A					 = "icrt2_a";
		public const string TEXT_AREA_NAME_ICRT2_B					 = "icrt2_b";
		public const string TEXT_AREA_NAME_ICRT2_C					 = "icrt2_c";
		public const string TEXT_AREA_NAME_ICRT2_D					 = "icrt2_d";
		public const string TEXT_AREA_NAME_ICRT2_E					 = "icrt2_e";
		public const string TEXT_AREA_NAME_ICRT2_F					 = "icrt2_f";
		public const string TEXT_AREA_NAME_ICRT2_G					 = "icrt2_g";
		public const string TEXT_AREA_NAME_ICRT2_H					 = "icrt2_h";
		public const string TEXT_AREA_NAME_ICRT2_I					 = "icrt2_i";
		public const string TEXT_AREA_NAME_ICRT2_J					 = "icrt2_j";
		public const string TEXT_AREA_NAME_ICRT2_K					 = "icrt2_k";
		public const string TEXT_AREA_NAME_ICRT2_L					 = "icrt2_l";
		public const string TEXT_AREA_NAME_ICRT2_M					 = "icrt2_m";
		public const string TEXT_AREA_NAME_ICRT2_N					 = "icrt2_n";
		public const string TEXT_AREA_NAME_ICRT2_O					 = "icrt2_o";
		public const string TEXT_AREA_NAME_ICRT2_P					 = "icrt2_p";
		public const string TEXT_AREA_NAME_ICRT2_Q					 = "icrt2_q";
		public const string TEXT_AREA_NAME_ICRT2_R					 = "icrt2_r";
		public const string TEXT_AREA_NAME_ICRT2_S					 = "icrt2_s";
		public const string TEXT_AREA_NAME_ICRT2_T					 = "icrt2_t";
		public const string TEXT_AREA_NAME_ICRT2_U					 = "icrt2_u";
		public const string TEXT_AREA_NAME_ICRT2_V					 = "icrt2_v";
		public const string TEXT_AREA_NAME_ICRT2_W					 = "icrt2_w";
		public const string TEXT_AREA_NAME_ICRT2_X					 = "icrt2_x";
		public const string TEXT_AREA_NAME_ICRT2_Y					 = "icrt2_y";
		public const string TEXT_AREA_NAME_ICRT2_Z					 = "icrt2_z";
		public const string TEXT_AREA_NAME_ICRT2_ZERO				 = "icrt2_zero";
		public const string TEXT_AREA_NAME_ICRT2_ONE				 = "icrt2_one";
		public const string TEXT_AREA_NAME_ICRT2_TWO				 = "icrt2_two";
		public const string TEXT_AREA_NAME_ICRT2_THREE				 = "icrt2_three";
		public const string TEXT_AREA_NAME_ICRT2_FOUR				 = "icrt2_four";
		public const string TEXT_AREA_NAME_ICRT2_FIVE				 = "icrt2_five";
		public const string TEXT_AREA_NAME_ICRT2_SIX				 = "icrt2_six";
		public const string TEXT_AREA_NAME_ICRT2_SEVEN				 = "icrt2_seven";
		public const string TEXT_AREA_NAME_ICRT2_EIGHT				 = "icrt2_eight";
		public const string TEXT_AREA_NAME_ICRT2_NINE				 = "icrt2_nine";
		public const string TEXT_AREA_NAME_ICRT2_EXCLAM				 = "icrt2_exclam";
		public const string TEXT_AREA_NAME_ICRT2_QUOTAT				 = "icrt2_quotat";
		public const string TEXT_AREA_NAME_ICRT2_NUMBER				 = "icrt2_number";
		public const string TEXT_AREA_NAME_ICRT2_DOLLAR				 = "icrt2_dollar";
		public const string TEXT_AREA_NAME_ICRT2_PERCENT			 = "icrt2_percent";
		public const string TEXT_AREA_NAME_ICRT2_AMPERSAN			 = "icrt2_ampersan";
		public const string TEXT_AREA_NAME_ICRT2_APOSTR				 = "icrt2_apostr";
		public const string TEXT_AREA_NAME_ICRT2_LPARENTH			 = "icrt2_lparenth";
		public const string TEXT_AREA_NAME_ICRT2_RPARENTH			 = "icrt2_rparenth";
		public const string TEXT_AREA_NAME_ICRT2_ASTERISK			 = "icrt2_asterisk";
		public const string TEXT_AREA_NAME_ICRT2_PLUS				 = "icrt2_plus";
		public const string TEXT_AREA_NAME_ICRT2_COMMA				 = "icrt2_comma";
		public const string TEXT_AREA_NAME_ICRT2_MINUS				 = "icrt2_minus";
		public const string TEXT_AREA_NAME_ICRT2_STOP				 = "icrt2_stop";
		public const string TEXT_AREA_NAME_ICRT2_SOLIDUS			 = "icrt2_solidus";
		public const string TEXT_AREA_NAME_ICRT2_COLON				 = "icrt2_colon";
		public const string TEXT_AREA_NAME_ICRT2_SEMICOL			 = "icrt2_semicol";
		public const string TEXT_AREA_NAME_ICRT2_LESSTHAN			 = "icrt2_lessthan";
		public const string TEXT_AREA_NAME_ICRT2_EQUALS				 = "icrt2_equals";
		public const string TEXT_AREA_NAME_ICRT2_GTERTHAN			 = "icrt2_gterthan";
		public const string TEXT_AREA_NAME_ICRT2_QUESTION			 = "icrt2_question";
		public const string TEXT_AREA_NAME_ICRT2_COMMERAT			 = "icrt2_commerat";
		public const string TEXT_AREA_NAME_ICRT2_LOWLINE			 = "icrt2_lowline";
		//international chars
		public const string TEXT_AREA_NAME_ICRT2_POUND				 = "icrt2_pound";
		public const string TEXT_AREA_NAME_ICRT2_EURO				 = "icrt2_euro";
		public const string TEXT_AREA_NAME_ICRT2_ADIAERES			 = "icrt2_adiaeres";
		public const string TEXT_AREA_NAME_ICRT2_ODIAERES			 = "icrt2_odiaeres";
		public const string TEXT_AREA_NAME_ICRT2_UDIAERES			 = "icrt2_udiaeres";
		public const string TEXT_AREA_NAME_ICRT2_SS					 = "icrt2_ss";
		public const string TEXT_AREA_NAME_ICRT2_AGRAVE				 = "icrt2_agrave";
		public const string TEXT_AREA_NAME_ICRT2_ACIRCUM			 = "icrt2_acircum";
		public const string TEXT_AREA_NAME_ICRT2_CCEDILLA			 = "icrt2_ccedilla";
		public const string TEXT_AREA_NAME_ICRT2_EGRAVE				 = "icrt2_egrave";
		public const string TEXT_AREA_NAME_ICRT2_EACUTE				 = "icrt2_eacute";
		public const string TEXT_AREA_NAME_ICRT2_ECIRCUM			 = "icrt2_ecircum";
		public const string TEXT_AREA_NAME_ICRT2_EDIAERES			 = "icrt2_ediaeres";
		public const string TEXT_AREA_NAME_ICRT2_ICIRCUM			 = "icrt2_icircum";
		public const string TEXT_AREA_NAME_ICRT2_IDIAERES			 = "icrt2_idiaeres";
		public const string TEXT_AREA_NAME_ICRT2_OCIRCUM			 = "icrt2_ocircum";
		public const string TEXT_AREA_NAME_ICRT2_OE					 = "icrt2_oe";
		public const string TEXT_AREA_NAME_ICRT2_UGRAVE				 = "icrt2_ugrave";

		//Custom attribute names
		public const string CUSTOM_ATTRIBUTE_NAME_CHAR_WIDTH		 = "char-width";
		/// <summary>
		/// GetICRBoxWidth reads the "char-width" entry as a float, so its value must be a numeric
		/// string.
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_NAME_CHAR_HEIGHT		 = "char-height";
		public const string CUSTOM_ATTRIBUTE_NAME_CHAR_TYPE			 = "text-type";
		//Custom attribute values for text area type
		public const string CUSTOM_ATTRIBUTE_VALUE_CHAR_TYPE_UPPER	 = "upper";
		/// <summary>
		/// These are the values expected under the "text-type" key, either "upper" or "digit".
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_VALUE_CHAR_TYPE_DIGIT	 = "digit";

		/// <summary>
		/// RecognitionDirty uses both keys: the "needed" key holds a "True"/"False" string, and the
		/// "result" key is reset to an empty string whenever the flag is set to true.
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT = "calbelia_recognition_result";
		public const string CUSTOM_ATTRIBUTE_NAME_RECOGNITION_NEEDED = "calbelia_recognition_needed";

		/// <summary>
		/// Each member is a distinct bit, so members can be OR-ed into a mask. AllAreas has all 16
		/// low bits set and therefore includes every other member. For example, Text | CheckBox =
		/// 0x000A.
		/// </summary>
		public enum AreaType
		{
			Drawing				= 0x0001,
			Text				= 0x0002,
			Service				= 0x0004,
			CheckBox			= 0x0008,
			MagicBox			= 0x0010,
			LocalAction			= 0x0020,
			AllAreas			= 0xFFFF
		}


		#region Member Fields: 

		/// <summary>
		/// The name of the area.
		/// </summary>
		protected string m_name;
		
		/// <summary>
		/// The type of the area.
		/// </summary>
		protected string m_type;
		
		/// <summary>
		/// Containing rectangle of this Area.
		/// </summary>
		protected Rectangle m_bounds;
		
		/// <summary>
		/// List of page layers.
		/// </summary>
		protected ArrayList m_layers;

		/// <summary>
		/// This table is the shared store for the recognition flag and result and for the
		/// character-grid sizing. It is created empty by the public constructor and exposed live
		/// through CustomAttributes.
		/// </summary>
		protected Hashtable m_customAttributes;

		/// <summary> Features of this area </summary>
		protected object m_features;

		/// <summary>
		/// The segment stays null until assigned through Segment, so RecognitionDirty checks it for
		/// null before clearing it.
		/// </summary>
		protected RecognitionSegment m_recognitionSegment;

		/// <summary>
		/// This constructor leaves every field at its default. Name, type, m_layers and
		/// m_customAttributes are all null, unlike the public constructor, which rejects a null
		/// name or type and allocates the list and the table.
		/// </summary>
		protected Area() 
		{
		}

		#endregion

		#region Constructor + methods: 

		/// <summary>
		/// Area constructor.
		/// </summary>
		/// <param name="name">The name of the area.</param>
		/// <param name="type">The type of the area.</param>
		/// <param name="bounds">The bounds of the area</param>		
		public Area(string name, string type, Rectangle bounds)
		{
			// Only name and type are checked here. Bounds is a struct and is accepted as given,
			// including an empty rectangle.
			Check.Require.IsTrue(name != null, "Failed to instanciate an area with a null name");
			Check.Require.IsTrue(type != null, "Failed to instanciate an area with a null type");

			m_name	= name;
			m_type = type;
			m_bounds = bounds;
			
			// Each area gets its own empty list and table, so two areas never share layers or
			// attributes unless Layers is later assigned the same list.
			m_layers = new ArrayList();
			m_customAttributes = new Hashtable();
			// Features and segment start null and are filled in later through their properties.
			m_features = null;

			m_recognitionSegment = null;
		}
		
		public override string ToString()
		{
            // The output reads Layers.Count, so it depends on m_layers being non-null.
            return "{Name =" + Name + ", type =" + m_type + ", Bounds =" + m_bounds + ", Layers count =" + Layers.Count + "}";
		}

		#endregion

		#region Properties: 

		/// <summary>
		/// A string switch in C# is ordinal and case-sensitive. For example, "checkbox" gives
		/// CheckBox (0x0008), while "Checkbox" or an unknown string keeps the initial Drawing
		/// value.
		/// </summary>
		public AreaType GetEnumType()
		{
			AreaType result = AreaType.Drawing;
			switch(Type)
			{
				case AREA_TYPE_DRAWING:		result = AreaType.Drawing;		break;
				case AREA_TYPE_TEXT:		result = AreaType.Text;			break;
				case AREA_TYPE_SERVICE:		result = AreaType.Service;		break;
				case AREA_TYPE_CHECKBOX:	result = AreaType.CheckBox;		break;
				case AREA_TYPE_MAGICBOX:	result = AreaType.MagicBox;		break;
				case AREA_TYPE_LOCAL_ACTION:result = AreaType.LocalAction;	break;
			}
			return result;
		}

		/// <summary>
		/// Name has no setter, so it is fixed at construction.
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		public string Type
		{
			get { return m_type; }
		}
		/// <summary>
		/// Rectangle is a value type, so the getter returns a copy. Changing the X or Width of that
		/// copy has no effect on the area; assign a whole new rectangle to move or resize it.
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_bounds;  }
			set { m_bounds = value; }
		}

		/// <summary>
		/// The getter returns the live list, so callers add and remove layers directly in it. The
		/// setter rejects null and stores the given list reference itself, not a copy.
		/// </summary>
		public ArrayList Layers
		{
			get { return m_layers; }

			set 
			{
                Check.Require.IsTrue(value != null, "Failed to set a null layer list!");
				m_layers = value; 
			}
		}

		/// <summary>
		/// This table has no setter, but entries can be changed through the returned reference.
		/// Such writes affect RecognitionDirty and GetICRBoxWidth.
		/// </summary>
		public Hashtable CustomAttributes
		{
			get { return m_customAttributes; }
		}

		/// <summary>
		/// A missing key reads as false. A present value is parsed with Convert.ToBoolean: "True"
		/// or "false" in any case parse, while any other text written by another caller raises a
		/// FormatException.
		/// </summary>
		public bool RecognitionDirty
		{
			get
			{ 
				bool dirty = false;
				if (CustomAttributes.ContainsKey(CUSTOM_ATTRIBUTE_NAME_RECOGNITION_NEEDED))
				{
					dirty = Convert.ToBoolean( CustomAttributes[CUSTOM_ATTRIBUTE_NAME_RECOGNITION_NEEDED] );
				}
				return dirty;
			}
			set 
			{ 
				// bool.ToString stores "True" or "False", which the getter parses back. Setting
				// false only rewrites the flag and leaves the result and segment as they were.
				CustomAttributes[ CUSTOM_ATTRIBUTE_NAME_RECOGNITION_NEEDED ] = value.ToString();
				if (value)
				{
					// Marking the area as needing recognition discards the previous result text
					// and the segment's contents together, so no stale recognition output remains
					// next to the flag.
					CustomAttributes[ CUSTOM_ATTRIBUTE_NAME_RECOGNITION_RESULT ] = string.Empty;

					if (Segment != null)
					{
						Segment.Clear();
					}
				}
			}
		}
		/// <summary>
		/// This may be null. Nothing here creates a segment.
		/// </summary>
		public RecognitionSegment Segment
		{
			get { return m_recognitionSegment;  }
			set { m_recognitionSegment = value; }
		}

		/// <summary>
		/// This holds an untyped object that starts null. The class never inspects it, and callers
		/// must know its real type to cast it.
		/// </summary>
		public object Features
		{
			get { return m_features;  }
			set { m_features = value; } 
		}

		/// <summary>
		/// Get the last layer of the area (chronologically last drawn)
		/// </summary>
		public Layer LastLayer
		{
			get
			{
				// An empty layer list gives null instead of an index error. Otherwise the element
				// at Count-1 is returned, meaning the layer appended most recently.
				if (Layers.Count == 0)
					return null;
				return (Layer) Layers[Layers.Count-1];
			}
		}

		/// <summary>
		/// Return a layer with a specified index.
		/// </summary>
		/// <param name="downloadId">Index of a layer.</param>
		/// <returns>A layer. Return null if and only if a there is no layer with the specified index.</returns>
		public Layer GetLayer(int downloadId)
		{
			// This is a linear search on each layer's DownloadId, not on list position. If several
			// layers share an id, the first in list order wins; if none match, the result is null.
			foreach (Layer layer in Layers)
				if (layer.DownloadId == downloadId)
					return layer;

			return null;
		}

		/// <summary>
		/// Indicate if the specified stroke belong to this area.
		/// </summary>
		/// <param name="stroke">Stroke to find in this area.</param>
		/// <returns>True if the stroke belongs to this area. False otherwise.</returns>
		public bool Contains(Stroke stroke)
		{
			// Membership is delegated to each Layer's own Contains, and the search stops at the
			// first layer that reports the stroke.
			foreach (Layer layer in Layers)
				if (layer.Contains(stroke))
					return true;
			return false;
		}

		#endregion

		// Character grid utility methods
		public int GetICRBoxCount()
		{
			// Example: Bounds.Width 100 with char-width 12.5 gives 8 boxes. A width of 30 gives
			// 3.33, which the int cast truncates to 3.
			int icrCount = 0;
			float width = 0;
			width = GetICRBoxWidth();
			// A missing or non-positive char-width yields 0 boxes and avoids dividing by zero.
			if( width > 0 )
			{
				icrCount = ((int)(Bounds.Width/width));
			}
			return icrCount;
		}
		public float GetICRBoxWidth()
		{
			float width = 0;
			if( CustomAttributes.ContainsKey(CUSTOM_ATTRIBUTE_NAME_CHAR_WIDTH) )
			{
				// Convert.ToSingle parses with the current culture, so "12.5" and "12,5" can read
				// differently between locales. A non-numeric value throws. A missing key leaves
				// the result at 0.
				width = Convert.ToSingle(CustomAttributes[CUSTOM_ATTRIBUTE_NAME_CHAR_WIDTH].ToString());
			}
			return width;
		}

		/// <summary>
		/// This single trace logger is shared by every Area and by derived classes, and it is
		/// created at Warning level.
		/// </summary>
		protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
	}
}
