using System.Collections.Generic;
using CasualLib;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// The helpers with callers are run by their callers' tests (CJsonValue by the lobby menus, QueryString,
	// CsvReader, Coroutine<T> by the web loaders); these have none, nor have CsvReader.ToDictionary and
	// CJsonValue's Get<float>.
	public class HelperTests
	{
		[Fact]
		public void KeyProxiesAndTuplesFindEntriesByValue()
		{
			// "a" + 1 builds "a1" at run time, so the lookup below uses a different string
			// instance with the same value, and it only finds the entry if the proxy compares by
			// value.
			var byClass = new Dictionary<DictionaryClassKeyProxy<string>, int> { { new DictionaryClassKeyProxy<string>("a" + 1), 1 } };
			var byStruct = new Dictionary<DictionaryStructKeyProxy<long>, int> { { new DictionaryStructKeyProxy<long>(7), 2 } };
			// A null first item checks that the tuple's hashing and equality cope with null.
			var byTuple = new Dictionary<Wellalia.Tuple<string, int>, int> { { new Wellalia.Tuple<string, int>(null, 3), 3 } };

			Assert.Equal(1, byClass[new DictionaryClassKeyProxy<string>("a1")]);
			Assert.Equal(2, byStruct[new DictionaryStructKeyProxy<long>(7)]);
			Assert.Equal(3, byTuple[new Wellalia.Tuple<string, int>(null, 3)]);
			// Comparing a proxy to null with == must give false, not throw.
			Assert.False(new DictionaryClassKeyProxy<string>("a1") == null);
			Assert.NotEqual(new Wellalia.Tuple<string, int>("x", 3), new Wellalia.Tuple<string, int>(null, 3));
			string unpacked = null;
			// 1 + 2 + 3 adds as ints to 6 before "d" is appended, so "6d" proves that Unpack hands
			// over all four items in order with their own types.
			new Wellalia.Tuple<int, int, int, string>(1, 2, 3, "d").Unpack((a, b, c, d) => unpacked = a + b + c + d);
			Assert.Equal("6d", unpacked);
		}

		[Fact]
		public void ACsvEndingInANewlineAndJsonNumbersAsFloatsAreRead()
		{
			// Each row keeps its first column: for the row 2,"b,c" the key is 2, and field 1 is
			// the quoted "b,c" with its comma. The trailing newline must not add an empty row.
			var table = new CsvReader("1,a\n2,\"b,c\"\n").ToDictionary();
			Assert.Equal("b,c", table[2][1]);
			var json = new CJsonValue("{\"speed\":1.5,\"count\":2}");
			Assert.Equal(1.5f, json.Get<float>("speed"));
			// The integer 2 in the JSON is read as the float 2 through the overload that takes a
			// default.
			Assert.Equal(2f, json.Get<float>("count", 0f));
		}
	}

	// The scene's and a component's caches, and the pool's loaders, on the engine.
	public class CacheTests : Game
	{
		[Fact]
		public void TheCachesFindWhatTheSceneHoldsNowAndAMissingResourceStillAnswers()
		{
			// Game starts each test in a fresh scene, so no BoxCollider exists yet.
			Assert.Empty(SceneSingleton.Finds<BoxCollider>());
			var box = new GameObject("box").AddComponent<BoxCollider>();
			Assert.Same(box, SceneSingleton.Find<BoxCollider>());
			new GameObject("a").AddComponent<TextMesh>();
			new GameObject("b").AddComponent<TextMesh>();
			Assert.NotNull(SceneSingleton.Find<TextMesh>());
			Assert.Equal(2, SceneSingleton.Finds<TextMesh>().Count);

			var cache = new GameObject("cache").AddComponent<ComponentCache>();
			// The first Fetch misses. The next one, made after the component is added, must find
			// it, so a miss is not kept as null.
			Assert.Null(cache.Fetch<BoxCollider>("box"));
			var added = cache.gameObject.AddComponent<BoxCollider>();
			Assert.Same(added, cache.Fetch<BoxCollider>("box"));

			var loaders = new ResourceLoaderManager<ResourceLoader<LevelEarthBuilding>>();
			bool finished = false;
			loaders.OnFinishLoaded += () => finished = true;
			// No resource of this name exists, yet the pool must still raise OnFinishLoaded within
			// five seconds.
			loaders.Prepare(new ResourceLoader<LevelEarthBuilding>("NoSuchBuilding"));
			loaders.Load();
			Assert.True(Player.RunUntil(() => finished, 5));
		}
	}
}
