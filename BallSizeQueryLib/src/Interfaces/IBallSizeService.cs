/*
 * Declares a ball size lookup service with one method per equivalence table, each returning a list
 * of that table's own DTO type, plus one general ball size list.
 */
using System.Collections.Generic;
using BallSizeQueryLib.Model;

namespace BallSizeQueryLib.Interfaces {
	public interface IBallSizeService {
		List<EquivJPN3DTO> GetEquivJPN3Sizes();
		List<EquivV12DTO> GetEquivV12Sizes();
		List<EquivV12StainlessDTO> GetEquivV12StainlessSizes();
		List<EquivV3DTO> GetEquivV3Sizes();
		List<EquivV3StainlessDTO> GetEquivV3StainlessSizes();
		List<EquivV4DTO> GetEquivV4Sizes();
		List<EquivV45DTO> GetEquivV45Sizes();

		List<BallSizeDTO> GetBallSizes();
	}
}
