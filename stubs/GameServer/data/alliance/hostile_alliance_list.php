<html><head><title>alliance/hostile_alliance_list</title></head><body><h1>alliance/hostile_alliance_list</h1><p><a href="/alliance/hostile_alliance_list.php?close=true">Close</a></p></body></html>
