// A small working replacement, written for this project, for the two web services that the game's network globe asks,
// served by the request's Host on 127.0.0.1:
// - whatsmyip.example answers the address the request came from;
// - geoip-api.example/GeoIP/lookup/target,<address>/ looks the address up in the geoip-lite package's own data and answers
//   {"status":1,"area":<km>,"latitude":"<lat>","longitude":"<lon>","address":"<address>"}, or {"status":0,...} where it
//   has no location (the form Environment_DataVisualizer.addGlobeDatapoint_delayed parses).
// The game reaches it through the proxy setting: http_proxy=http://127.0.0.1:<port>.
// Start: node server.js [port]   (or PORT=<port> node server.js; 8080 by default)
const http = require('http');
const geoip = require('geoip-lite');

const port = Number(process.argv[2] || process.env.PORT || 8080);

http.createServer((request, response) => {
	const host = (request.headers.host || '').split(':')[0];
	const path = new URL(request.url, 'http://' + host).pathname;
	const lookup = /^\/GeoIP\/lookup\/target,([^/]*)\/$/.exec(path);
	let status = 200;
	let body;
	if (host === 'whatsmyip.example') {
		body = request.socket.remoteAddress.replace(/^::ffff:/, '');
	} else if (host === 'geoip-api.example' && lookup) {
		const address = decodeURIComponent(lookup[1]);
		const found = geoip.lookup(address);
		body = found
			? JSON.stringify({ status: 1, area: found.area, latitude: String(found.ll[0]), longitude: String(found.ll[1]), address })
			: JSON.stringify({ status: 0, address });
	} else {
		status = 404;
		body = 'Not found';
	}
	response.writeHead(status, { 'Content-Type': 'text/plain' });
	response.end(body);
}).listen(port, '127.0.0.1', () => console.log('listening on 127.0.0.1:' + port));
