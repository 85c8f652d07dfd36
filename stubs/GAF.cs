// Stand-in for GAF, the Flash animation player for Unity: a movie clip that keeps whether it plays.
namespace GAF.Core {

	public class GAFMovieClip : UnityEngine.Component {
		public bool reproduciendo;

		public void play() { reproduciendo = true; }
		public void stop() { reproduciendo = false; }
	}
}
