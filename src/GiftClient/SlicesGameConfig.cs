/*
 * Game settings: stages per level, the maximum level count, and a two-level reward table keyed by
 * range strings.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GiftClient{
  public class SlicesGameConfig{
    public int stage_count_for_level;
    public int max_level_count;
    public Dictionary<string, Dictionary <string, int>> level_stage_reward_model;
  }

}//GiftClient
