/*
 * Reads ball-size tables embedded as XML resources in this assembly and turns each into a list of
 * records. Each public method opens one named resource, loads it into an XDocument and closes the
 * stream. It then maps every BallSize element to a new record and materialises the list. The
 * service holds no fields and caches nothing, so each call re-reads and re-parses its resource,
 * and the methods can be called in any order. Numbers are parsed with the invariant culture, so
 * results do not depend on the machine's regional settings.
 */
using BallSizeQueryLib.Helpers;
using BallSizeQueryLib.Interfaces;
using BallSizeQueryLib.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BallSizeQueryLib.Services
{
	public class BallSizeService : IBallSizeService
    {
		/// <summary>
		/// Needs no setup, because each method loads what it needs per call.
		/// </summary>
		public BallSizeService()
		{
		}

		public List<EquivJPN3DTO> GetEquivJPN3Sizes()
		{
			XDocument document;
			// The resource name must match the embedded file's manifest name exactly. If no
			// resource has that name, the stream is null and the load below throws.
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_JPN3.xml"))
			{
				// The whole document is read into memory before the using block disposes the
				// stream, so the query below never touches the closed stream.
				document = XDocument.Load(resource);
			}

			// Only direct children of the root named BallSize become records. ID is required: a
			// missing ID element throws a NullReferenceException, and non-numeric text throws a
			// FormatException. Ball, BallSize and Sensitivity are optional, so an absent element
			// yields null. An element that is present but empty throws instead. Example:
			// <Ball>1.5</Ball> gives 1.5 even under a culture that writes decimals with a comma.
			// ToList makes any such parse error surface inside this call, not later during
			// enumeration.
			return document.Root.Elements("BallSize").Select(x => new EquivJPN3DTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the V1/V2 resource into EquivV12DTO records.
		/// </summary>
		public List<EquivV12DTO> GetEquivV12Sizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V1_And_V2.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV12DTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the stainless V1/V2 resource.
		/// </summary>
		public List<EquivV12StainlessDTO> GetEquivV12StainlessSizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V1_And_V2_Stainless.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV12StainlessDTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the V3 resource.
		/// </summary>
		public List<EquivV3DTO> GetEquivV3Sizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V3.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV3DTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the stainless V3 resource.
		/// </summary>
		public List<EquivV3StainlessDTO> GetEquivV3StainlessSizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V3_Stainless.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV3StainlessDTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the V4 resource.
		/// </summary>
		public List<EquivV4DTO> GetEquivV4Sizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V4.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV4DTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Works like GetEquivJPN3Sizes, but reads the V45 resource.
		/// </summary>
		public List<EquivV45DTO> GetEquivV45Sizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size_Equiv_V45.xml"))
			{
				document = XDocument.Load(resource);
			}

			return document.Root.Elements("BallSize").Select(x => new EquivV45DTO
			{
				ID = Convert.ToInt32(x.Element("ID").Value),
				BallSize = x.Element("BallSize") != null ? Convert.ToDouble(x.Element("BallSize").Value, CultureInfo.InvariantCulture) : (double?)null,
				Ball = x.Element("Ball") != null ? Convert.ToDouble(x.Element("Ball").Value, CultureInfo.InvariantCulture) : (double?)null,
				Sensitivity = x.Element("Sensitivity") != null ? Convert.ToDouble(x.Element("Sensitivity").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}

		/// <summary>
		/// Returns one BallSizeDTO per BallSize element in the Ball_Size resource, in document
		/// order.
		/// </summary>
		public List<BallSizeDTO> GetBallSizes()
		{
			XDocument document;
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("BallSizeQueryLib.Resources.Ball_Size.xml"))
			{
				document = XDocument.Load(resource);
			}

			// Unlike the equivalence methods, Descendants matches BallSize elements at any depth,
			// not just under the root. HeadCode is required and kept as raw text, and a missing
			// HeadCode element throws a NullReferenceException. FeBall and SSBall become null when
			// absent and are parsed with the invariant culture when present.
			return document.Descendants("BallSize").Select(x => new BallSizeDTO
			{
				HeadCode = x.Element("HeadCode").Value,
				FeBall = x.Element("FeBall") != null ? Convert.ToDouble(x.Element("FeBall").Value, CultureInfo.InvariantCulture) : (double?)null,
				SSBall = x.Element("SSBall") != null ? Convert.ToDouble(x.Element("SSBall").Value, CultureInfo.InvariantCulture) : (double?)null
			}).ToList();
		}
    }
}
