/*
 * Ordered collection of decoders that adds no members of its own.
 */
using System.Collections.ObjectModel;

namespace Cynovan.Mbus {
	class MbusDecoderList : Collection<MbusDecoder> {
		
	}
}
