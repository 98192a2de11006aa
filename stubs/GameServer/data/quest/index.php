<html><head><title>quest/index</title></head><body><h1>quest/index</h1>
<p>Quest 1: set up your unit <a href="/quest/index.php?quest_data=%7B%22quest_id%22%3A1%2C%22is_complete%22%3Afalse%2C%22asset%22%3Anull%2C%22navigate_scene_name%22%3A%22Deck%22%2C%22key_quest%22%3Anull%7D">Accept</a></p>
<p><a href="/quest/index.php?is_quest_complete=1">Report</a></p>
<p><a href="/quest/index.php?change_scene=Deck">Go to Deck</a></p>
<p><a href="/quest/index.php?change_scene=PanelQuest">Panel missions</a></p>
<p><a href="/quest/index.php?close=true">Close</a></p></body></html>
